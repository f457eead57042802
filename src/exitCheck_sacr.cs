/*
 * Closes a door when the player comes near. While the player is within dist_, colli is enabled and
 * door_clouse slides toward lower local z at 13 units per second until it rests at cur_slider.
 * Nothing in Update opens the door again; F_door_reset moves it back to local z 9 and disables
 * colli.
 */
using FalcoEngine;

public class exitCheck_sacr : MonoBehaviour
{
    public GameObject go_player_;
    public GameObject door_clouse;
    public float cur_slider;
    public GameObject colli;
    public float dist_;

    void Start()
    {
        go_player_ = GameObject.Find("Player");
    }

    void Update()
    {
        

    float dist_t = Vector3.Distance(gameObject.transform.position, go_player_.transform.position);
        
        if(dist_t < dist_)
        {
            colli.enabled = true;
           if(door_clouse.transform.localPosition.z > cur_slider)
            {
                door_clouse.transform.localPosition = new Vector3(door_clouse.transform.localPosition.x, door_clouse.transform.localPosition.y, door_clouse.transform.localPosition.z - Time.deltaTime * 13);
            }
           // A door that starts below cur_slider is snapped up to cur_slider in one frame.
           if(door_clouse.transform.localPosition.z <= cur_slider)
            {
                door_clouse.transform.localPosition = new Vector3(door_clouse.transform.localPosition.x, door_clouse.transform.localPosition.y, cur_slider);
            }    

        }

    }
    public void F_door_reset()
    {
        colli.enabled = false;

        // Only the door's z changes; x and y keep their current local values.
        door_clouse.transform.localPosition = new Vector3(door_clouse.transform.localPosition.x, door_clouse.transform.localPosition.y, 9);
    }
}
