/*
 * Main-menu button that highlights while the cursor object is within dist_. On a left click it
 * drives a two-step confirm flow between pnl_menu and pnl_just, then passes its id_but to Menu_scr
 * on menu_obj. A plain button swaps the menu panel for the confirm panel. A confirm-panel button
 * either commits its choice or returns to the menu.
 */
using FalcoEngine;

public class But_scr : MonoBehaviour
{
    public GameObject stay_;
    public GameObject ready_;
    public GameObject cursor_;
    public float dist_;

    public GameObject pnl_just;
    public GameObject pnl_menu;

    //0 -just == set true
    //1 -menu == set false;
    public int its_confirm;

    //0 -just == set false;
    //1 -menu == set true;
    public int its_cancel;

    //button init
    // 0 - story mode
    // 1 - story mode confirm yes
    // 2 - stroy mode confirm no
    // 3 - grafics
    // 4 - grafics confirm
    // 5 - grafics confirm cancel
    // 6 - addicyional
    // 7 - addyc. confirm yes
    // 8 - addyc. confirm no
    public int id_but;
    public GameObject menu_obj;

    // screen lock
    public int lock_click;

    void Start()
    {
        f_stay();
    }

    void Update()
    {
        float dist_t = Vector3.Distance(gameObject.transform.position, cursor_.transform.position);
        if (dist_t < dist_)
        {
            f_ready();

            // When lock_click is 1, all click handling is skipped and only the hover sound plays,
            // once per frame while the cursor is inside.
            if (lock_click == 0)
            {
                if (its_confirm == 0 && Input.GetMouseButtonDown(0))
                {
                    pnl_menu.enabled = false;
                    pnl_just.enabled = true;
                    menu_obj.GetComponent<Menu_scr>().f_click_sfx();
                }
                if (its_confirm == 1)
                {
                    f_ready();
                    if (its_cancel == 0 && Input.GetMouseButtonDown(0))
                    {
                        pnl_menu.enabled = false;
                        pnl_just.enabled = false;

                        menu_obj.GetComponent<Menu_scr>().f_click_sfx();
                        // click_id is written before f_change is called. Afterwards both panels
                        // stay hidden and this button goes back to its idle look.
                        menu_obj.GetComponent<Menu_scr>().click_id = id_but;
                        menu_obj.GetComponent<Menu_scr>().f_change();
                        f_stay();
                    }
                    if (its_cancel == 1 && Input.GetMouseButtonDown(0))
                    {
                        pnl_menu.enabled = true;
                        pnl_just.enabled = false;
                        f_stay();
                        menu_obj.GetComponent<Menu_scr>().f_click_sfx();
                    }
                }
            }
            if (lock_click == 1)
            {
                menu_obj.GetComponent<Menu_scr>().f_click_sfx();
            }
        }

        // At a distance of exactly dist_ neither branch runs, so the button keeps the look it had
        // on the last frame.
        if (dist_t > dist_)
        {
            f_stay();
        }
    }

    public void f_stay()
    {
        stay_.enabled = true;
        ready_.enabled = false;
    }
    public void f_ready()
    {
        stay_.enabled = false;
        ready_.enabled = true;
    }

}
