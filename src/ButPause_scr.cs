/*
 * Pause-menu button driven by the cursor hovering over it. Each frame it measures how far the
 * cursor object is from the button, switches between the idle and highlighted images, and on a
 * left click runs the action chosen by who_i. Actions go through the PlaySound and GameController
 * components, which must be on player_i. Values 0 to 4 act at once, while 5 sets start_timer so
 * that the timer check at the end of Update runs the music toggle.
 */
using FalcoEngine;

public class ButPause_scr : MonoBehaviour
{
    public int who_i;
    public float dist_i;
    public GameObject cursror_i;
    public GameObject player_i;
    public GameObject but_stay_i;
    public GameObject but_ready_i;
    public GameObject obj_but;
    public GameObject obj_panel;

    private float start_timer;
    private float timer_;
    void Start()
    { 

    }

    void Update()
    {
        float dist_t = Vector3.Distance(gameObject.transform.position, cursror_i.transform.position);
        // Only a distance strictly below dist_i counts as hovering, and PlayClickSound is called
        // on every frame the cursor stays inside, not only when it enters.
        if (dist_t < dist_i)
        {
            but_stay_i.enabled = false;
            but_ready_i.enabled = true;
            player_i.GetComponent<PlaySound>().PlayClickSound();
            

            if (Input.GetMouseButtonDown(0))
            {
                if (who_i == 0)
                {
                    player_i.GetComponent<PlaySound>().PlayCubeClickSound();

                    // who_i 0 shows the confirm panel and hides the button object.
                    obj_panel.enabled = true;
                    obj_but.enabled = false;
                }
                if (who_i == 1)
                {
                    player_i.GetComponent<PlaySound>().PlayCubeClickSound();

                    player_i.GetComponent<GameController>().f_resumeGame();
                }
                if (who_i == 2)
                {
                    //restart
                    player_i.GetComponent<PlaySound>().PlayCubeClickSound();

                    player_i.GetComponent<GameController>().f_call_restartLoad();
                }
                if (who_i == 3)
                {
                    //exit
                    player_i.GetComponent<PlaySound>().PlayCubeClickSound();
                    player_i.GetComponent<GameController>().f_call_exitLoad();
                }

                if (who_i == 4)
                {
                    //sound_fx;
                    player_i.GetComponent<PlaySound>().PlayCubeClickSound();

                    player_i.GetComponent<GameController>().f_set_sfx();
                }
                if (who_i == 5)
                {
                    //music
                    player_i.GetComponent<PlaySound>().PlayCubeClickSound();

                    start_timer = 1;
                }


            }

        }
        else
        {
            but_stay_i.enabled = true;
            but_ready_i.enabled = false;
        }

        // This check comes after the click handling in the same Update. A who_i 5 click therefore
        // reaches f_set_music once deltaTime times 10, summed over the frames since the click,
        // exceeds 0.1; start_timer and timer_ then drop to 0 so the call happens once.
        if(start_timer == 1)
        {
            timer_ += Time.deltaTime * 10;
            if(timer_ > 0.1f)
            {
                player_i.GetComponent<GameController>().f_set_music();
                start_timer = 0;
                timer_ = 0;
            }
        }
    }
}
