/*
 * Exit block that slides along local axes depending on where the player is. While the player is
 * within dist_ of point_dist, the block moves toward slide_. Once the player is farther away, it
 * moves back toward point_. Both moves go at 14 units per second, scaled by frame time. Each
 * enabled axis flag applies the same stepping rule with the same two targets, so setting two flags
 * moves the block diagonally to the same value on both axes.
 */
using FalcoEngine;

public class exitCube_scr : MonoBehaviour
{
    /// <summary>
    /// Distance is measured from this marker object rather than from the block, so the block can
    /// slide away without changing whether the player counts as near.
    /// </summary>
    public GameObject point_dist;
    public GameObject player_;
    public float dist_;
    /// <summary>
    /// Axis flags are independent: with none set the block never moves, and with several set each
    /// axis heads to the same slide_ or point_ value.
    /// </summary>
    public bool x_;
    public bool y_;
    public bool z_;
    /// <summary>
    /// Local coordinate the block returns to while the player is away.
    /// </summary>
    public float point_;
    /// <summary>
    /// Local coordinate the block moves to while the player is near.
    /// </summary>
    public float slide_;
    public float speed_slide;

    
    void Start()
    {
        // Update reads this reference every frame without a null check.
        player_ = GameObject.Find("Player");
        
    }

    /// <summary>
    /// Once the block reaches its active target, each frame's checks just write the same value
    /// back.
    /// </summary>
    void Update()
    {
        // This is straight-line distance in world space, while the targets are local coordinates
        // relative to the block's parent.
        float dist_t = Vector3.Distance(point_dist.transform.position, player_.transform.position);
        // Both branch tests are strict, so at a distance of exactly dist_ neither runs and the
        // block holds still for that frame.
        if (dist_t < dist_)
        {
            // action if dsit true
      

            if (x_)
            {
                // The sign of slide_ picks the direction: at zero or below, the block is assumed
                // to start above the target and step down. Example: slide_ -4, x 0, deltaTime 0.02
                // gives steps of 0.28; on the 15th frame x reaches -4.2, and the next check in the
                // same frame pins it to exactly -4.
                if(slide_ <= 0)
                {
                    if (gameObject.transform.localPosition.x > slide_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x - Time.deltaTime * 14, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                    }
                    // This check also catches a block that starts below slide_, stepping it up
                    // without passing slide_.
                    if (gameObject.transform.localPosition.x <= slide_)
                    {
                        gameObject.transform.localPosition = new Vector3(Mathf.Min(gameObject.transform.localPosition.x + Time.deltaTime * 14, slide_), gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                    }
                }

                // Mirror case for a positive target: the block steps up, and one that starts above
                // slide_ is stepped down by the second check.
                if (slide_ > 0)
                {
                    if (gameObject.transform.localPosition.x < slide_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x + Time.deltaTime * 14, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                    }
                    if (gameObject.transform.localPosition.x >= slide_)
                    {
                        gameObject.transform.localPosition = new Vector3(Mathf.Max(gameObject.transform.localPosition.x - Time.deltaTime * 14, slide_), gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                    }
                }
                
                
            }

            // Same rule as for the x axis, applied to local y.
            if(y_)
            {
                if (slide_ <= 0)
                {
                    if (gameObject.transform.localPosition.y > slide_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y - Time.deltaTime * 14, gameObject.transform.localPosition.z);
                    }
                    if (gameObject.transform.localPosition.y <= slide_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, Mathf.Min(gameObject.transform.localPosition.y + Time.deltaTime * 14, slide_), gameObject.transform.localPosition.z);
                    }
                }
                if (slide_ > 0)
                {
                    if (gameObject.transform.localPosition.y < slide_)
                    {
                        // Step size is deltaTime times 14, so at 60 frames per second it is about
                        // 0.23 per frame.
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y + Time.deltaTime * 14, gameObject.transform.localPosition.z);
                    }
                    if (gameObject.transform.localPosition.y >= slide_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, Mathf.Max(gameObject.transform.localPosition.y - Time.deltaTime * 14, slide_), gameObject.transform.localPosition.z);
                    }
                }
                
            }

            // Same rule again, applied to local z.
            if(z_)
            {
                if (slide_ <= 0)
                {

                    if (gameObject.transform.localPosition.z > slide_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - Time.deltaTime * 14);
                    }
                    if (gameObject.transform.localPosition.z <= slide_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, Mathf.Min(gameObject.transform.localPosition.z + Time.deltaTime * 14, slide_));
                    }
                    
                }
                if (slide_ > 0)
                {
                    if (gameObject.transform.localPosition.z < slide_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z + Time.deltaTime * 14);
                    }
                    if (gameObject.transform.localPosition.z >= slide_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, Mathf.Max(gameObject.transform.localPosition.z - Time.deltaTime * 14, slide_));
                    }
                }
                

            }

        }
        // Far branch: the same stepping toward point_, except that a point_ of exactly zero gets a
        // third case that steps from either side.
        if (dist_t > dist_)
        {
            if (x_)
            {
                // A negative point_ steps the block down and steps it up if it is already below. A
                // positive point_ does the reverse, as in the near branch.
                if (point_ < 0)
                {
                    if (gameObject.transform.localPosition.x > point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x - Time.deltaTime * 14, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                    }
                    if (gameObject.transform.localPosition.x <= point_)
                    {
                        gameObject.transform.localPosition = new Vector3(Mathf.Min(gameObject.transform.localPosition.x + Time.deltaTime * 14, point_), gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                    }
                }

                // Example: point_ 3, x 1, deltaTime 0.05 gives steps of 0.7. x goes to 1.7, 2.4,
                // then 3.1, and on that third frame the second check pins it to 3.
                if (point_ > 0)
                {
                    if (gameObject.transform.localPosition.x < point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x + Time.deltaTime * 14, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                    }
                    if (gameObject.transform.localPosition.x >= point_)
                    {
                        gameObject.transform.localPosition = new Vector3(Mathf.Max(gameObject.transform.localPosition.x - Time.deltaTime * 14, point_), gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                    }
                }
                // With point_ at 0, the block steps toward zero from whichever side it is on, so
                // its resting place can lie between positive and negative slide positions.
                if (point_ == 0)
                {
                    if (gameObject.transform.localPosition.x > point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x - Time.deltaTime * 14, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                    }
                    if (gameObject.transform.localPosition.x < point_)
                    {
                        gameObject.transform.localPosition = new Vector3(Mathf.Min(gameObject.transform.localPosition.x + Time.deltaTime * 14, point_), gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                    }
                    if (gameObject.transform.localPosition.x == point_)
                    {
                        gameObject.transform.localPosition = new Vector3(point_, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                    }
                }


            }

            // Same three cases as for x, applied to local y.
            if (y_)
            {
                if (point_ < 0)
                {
                    if (gameObject.transform.localPosition.y > point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y - Time.deltaTime * 14, gameObject.transform.localPosition.z);
                    }
                    if (gameObject.transform.localPosition.y <= point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, Mathf.Min(gameObject.transform.localPosition.y + Time.deltaTime * 14, point_), gameObject.transform.localPosition.z);
                    }
                }
                if (point_ > 0)
                {
                    if (gameObject.transform.localPosition.y < point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y + Time.deltaTime * 14, gameObject.transform.localPosition.z);
                    }
                    if (gameObject.transform.localPosition.y >= point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, Mathf.Max(gameObject.transform.localPosition.y - Time.deltaTime * 14, point_), gameObject.transform.localPosition.z);
                    }
                }
                if (point_ == 0)
                {
                    if (gameObject.transform.localPosition.y > point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y - Time.deltaTime * 14, gameObject.transform.localPosition.z);
                    }
                    if (gameObject.transform.localPosition.y < point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, Mathf.Min(gameObject.transform.localPosition.y + Time.deltaTime * 14, point_), gameObject.transform.localPosition.z);
                    }
                    if (gameObject.transform.localPosition.y == point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, point_, gameObject.transform.localPosition.z);
                    }
                }
            }

            // Same three cases, applied to local z.
            if (z_)
            {
                if (point_ < 0)
                {
                    if (gameObject.transform.localPosition.z > point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - Time.deltaTime * 14);
                    }
                    if (gameObject.transform.localPosition.z <= point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, Mathf.Min(gameObject.transform.localPosition.z + Time.deltaTime * 14, point_));
                    }
                }
                if (point_ > 0)
                {
                    if (gameObject.transform.localPosition.z < point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z + Time.deltaTime * 14);
                    }
                    if (gameObject.transform.localPosition.z >= point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, Mathf.Max(gameObject.transform.localPosition.z - Time.deltaTime * 14, point_));
                    }
                }
                if (point_ == 0)
                {
                    if (gameObject.transform.localPosition.z > point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - Time.deltaTime * 14);
                    }
                    if (gameObject.transform.localPosition.z < point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, Mathf.Min(gameObject.transform.localPosition.z + Time.deltaTime * 14, point_));
                    }
                    if (gameObject.transform.localPosition.z == point_)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, point_);
                    }
                }
            }

        }
    }
}
