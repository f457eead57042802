/*
 * The player's controller. A player in the damage zone dies through GameController. W A S D walk
 * on the level's plane along where the player looks, SPACE jumps from the ground, and fallSpeed
 * (up positive) takes gravity while nothing is under the player's feet. E picks up the cube in
 * front and E again puts it down.
 */
using System;
using FalcoEngine;

public class FirstPersonController : MonoBehaviour
{
    public float fallSpeed;
    public int inDamageZone_;

    const float walkSpeed = 6f;
    const float jumpSpeed = 8f;
    const float gravity = 20f;
    const float feet = 1.1f;
    const float reach = 3f;
    CubeMovement carried;

    void Update()
    {
        if (inDamageZone_ == 1)
        {
            GetComponent<GameController>().f_player_deadRed();
            return;
        }

        Vector3 look = transform.forward;
        float flat = MathF.Sqrt(look.x * look.x + look.z * look.z);
        Vector3 ahead = new Vector3(look.x / flat, 0, look.z / flat);
        Vector3 side = new Vector3(-ahead.z, 0, ahead.x);
        Vector3 walk = new Vector3(0, 0, 0);
        if (Input.GetKey(ScanCode.W)) walk = walk + ahead;
        if (Input.GetKey(ScanCode.S)) walk = walk - ahead;
        if (Input.GetKey(ScanCode.D)) walk = walk + side;
        if (Input.GetKey(ScanCode.A)) walk = walk - side;

        bool grounded = Physics.Raycast(transform.position, transform.position - Vector3.up * feet).hasHit;
        if (grounded && fallSpeed <= 0)
        {
            fallSpeed = 0;
            if (Input.GetKeyDown(ScanCode.SPACE))
            {
                fallSpeed = jumpSpeed;
                GetComponent<PlaySound>().PlayJumpSound();
            }
        }
        else
        {
            fallSpeed -= gravity * Time.deltaTime;
        }
        transform.position = transform.position + walk * (walkSpeed * Time.deltaTime) + Vector3.up * (fallSpeed * Time.deltaTime);

        if (Input.GetKeyDown(ScanCode.E))
        {
            if (carried != null)
            {
                carried.CanMove = false;
                carried = null;
            }
            else
            {
                RaycastHit hit = Physics.Raycast(transform.position, transform.position + look * reach);
                if (hit.hasHit && hit.rigidbody.gameObject.GetComponent<CubeMovement>() != null)
                {
                    carried = hit.rigidbody.gameObject.GetComponent<CubeMovement>();
                    carried.CanMove = true;
                    GetComponent<PlaySound>().PlayCubeClickSound();
                }
            }
        }
    }
}
