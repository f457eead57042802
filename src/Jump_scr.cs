/*
 * While the player is closer than dist_i, each frame sets its FirstPersonController fallSpeed to
 * 30 and plays the win sound through its PlaySound.
 */
using FalcoEngine;

public class Jump_scr : MonoBehaviour
{
    public float dist_i;
    public GameObject player_;
    void Start()
    {
    }

    void Update()
    {
        float full_dist = Vector3.Distance(gameObject.transform.position, player_.transform.position);
        if (full_dist < dist_i)
        {
            player_.GetComponent<FirstPersonController>().fallSpeed = 30f;
            player_.GetComponent<PlaySound>().PlayWinSound();
        }
    }
}
