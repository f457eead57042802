/*
 * While CanMove is true, each frame the cube jumps to the carrier's x and z, takes the carrier's
 * height clamped to 1 through 20, and keeps its starting rotation. Lerp with t 1 returns the
 * target itself.
 */
using FalcoEngine;

public class CubeMovement : MonoBehaviour
{
    public GameObject CubesRootObj;
    public bool CanMove = false;
    float yPos = 1;
    Quaternion defaultRot;
    void Start()
    {

    defaultRot = transform.rotation;

    }

    void Update()
    {
        

    if (CanMove)
    {
        yPos = CubesRootObj.transform.position.y;
        yPos = Mathf.Clamp(yPos, 1, 20);
        transform.position = Vector3.Lerp(transform.position, new Vector3(CubesRootObj.transform.position.x, yPos, CubesRootObj.transform.position.z), 1f);
        transform.rotation = defaultRot;
    }
    }
}
