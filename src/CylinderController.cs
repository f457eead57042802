/*
 * Plate that casts a ray upward every frame and reacts when the ray hits a cube that is no longer
 * being carried. It then teleports the player, shows Obstacle, or hides it, and latches
 * IsObstacleOpened so this happens once per placement. When the ray hits nothing, or hits
 * something without CubeMovement, the latch clears and Obstacle returns to its default: hidden for
 * AppearObstacle, shown otherwise. Clearing the latch does not move the player back.
 */
using FalcoEngine;

public class CylinderController : MonoBehaviour
{
    public GameObject Obstacle;
    public PlaySound PS;
    public bool IsObstacleOpened = false;
    public bool AppearObstacle = false;
    public bool Teleport = false;
    public GameObject TeleporTo;
    void Update()
    {
        RaycastHit hitListen = Physics.Raycast(transform.position, transform.position + Vector3.up * 10);
        if (hitListen.hasHit)
        {
            if (hitListen.rigidbody.gameObject.GetComponent<CubeMovement>() != null)
            {
                // A cube that is still being carried (CanMove true) triggers nothing here, so the
                // plate keeps its current state while a cube is held above it.
                if (!hitListen.rigidbody.gameObject.GetComponent<CubeMovement>().CanMove && !IsObstacleOpened)
                {
                    if (Teleport)
                    {
                        PS.PlayCubeWasPlacedSound();
                        GameObject tpPlayer = GameObject.Find("Player");
                        // Lerp with t 1 yields exactly TeleporTo's position, and the player is
                        // looked up by name on every trigger.
                        tpPlayer.transform.position = Vector3.Lerp(transform.position, TeleporTo.transform.position, 1f);
                        IsObstacleOpened = true;
                    }
                    else if (AppearObstacle)
                    {
                        PS.PlayCubeWasPlacedSound();
                        IsObstacleOpened = true;
                        Obstacle.enabled = true;
                    }
                    else {
                        PS.PlayCubeWasPlacedSound();
                        Obstacle.enabled = false;
                        IsObstacleOpened = true;
                    }
                }
            }
            else
            {
                IsObstacleOpened = false;
                if (AppearObstacle) Obstacle.enabled = false;
                else Obstacle.enabled = true;
            }
        }
        else
        {
            IsObstacleOpened = false;
            if (AppearObstacle) Obstacle.enabled = false;
            else Obstacle.enabled = true;
        }

    }
}
