/*
 * Chapter markers linked through next_chaps and prev_chaps. The marker holding cur_stage 1 shows
 * its ico_ready icon. The press methods move that flag one step along the chain, enabling the
 * marker that receives it, and stepping back also disables the marker that gives it up.
 */
using FalcoEngine;


public class chaps_scr : MonoBehaviour
{
    public GameObject ico_ready;
    public GameObject next_chaps;
    public GameObject prev_chaps;
    public int cur_stage;

    void Start()
    {

    }

    void Update()
    {

    }

    public void f_press_next()
    {
        if (next_chaps != null)
        {
            cur_stage = 0;
            next_chaps.enabled = true;
            next_chaps.GetComponent<chaps_scr>().cur_stage = 1;
            next_chaps.GetComponent<chaps_scr>().f_view_ready();
            ico_ready.enabled = false;
        }
        // The last marker has no next marker, so the flag stays here and the icon stays on, and
        // pressing next there changes nothing visible.
        if(next_chaps == null)
        {
            ico_ready.enabled = true;
            cur_stage = 1;
        }

    }

    public void f_view_ready()
    {
        if(cur_stage == 1)
        {
            ico_ready.enabled = true;
        }
        if (cur_stage == 0)
        {
            ico_ready.enabled = false;
        }
    }

    public void f_press_prev()
    {
        if(cur_stage != 0)
        {
            
            if (prev_chaps != null)
            {
                prev_chaps.GetComponent<chaps_scr>().cur_stage = 1;
                prev_chaps.GetComponent<chaps_scr>().f_view_ready();
                cur_stage = 0;
                gameObject.enabled = false;
            }
            if (prev_chaps == null)
            {
                f_view_ready();
            }
           
        }
        // This test runs after the step above, so it also logs right after a successful step back,
        // because cur_stage was just set to 0.
        if(cur_stage == 0)
        {
            Debug.Log("curStage == 0, its work realy");
        }
    }

    public void f_reset_game()
    {
        // The reset has to reach every marker: the first marker takes the flag, and every other
        // marker clears it and disables itself.
        if (prev_chaps == null)
        {
            cur_stage = 1;
            f_view_ready();
        }
        if (prev_chaps != null)
        {
            ico_ready.enabled = false;
            cur_stage = 0;
            gameObject.enabled = false;
        }
    }
}
