/*
 * Runs the main menu scene: a free-look camera, panels for new game, continue, settings and quit,
 * and toggles for music and effects. Progress and settings live in PlayerPrefs. new_game marks
 * that a game has been started, and cur_level_contin holds the level to continue, where 0 means
 * none and locks the continue buttons. status_music and status_sfx use 0 for on and 1 for off, as
 * GameController does. Start clears the saved level while new_game is still 0, then f_next_view
 * and f_Get_sound bring the buttons and audio in line with the stored values.
 */
using FalcoEngine;

public class Menu_scr : MonoBehaviour
{
    /// <summary>
    /// Not assigned in this class. f_change reads it as 4 new game, 1 continue, 2 settings and 3
    /// quit.
    /// </summary>
    public int click_id;
    public GameObject go_pnl_menu;
    public GameObject go_pnl_quit;
    public GameObject go_pnl_new;
    public GameObject go_pnl_cont;
    public GameObject go_pnl_set;
    public GameObject go_pnl_sound;
    public AudioSource as_music_1;
    public AudioSource as_music_2;
    public AudioSource as_sfx;
    public AudioClip ac_ckicl;
    public int status_sfx;
    public int status_music;
    public GameObject go_music_on;
    public GameObject go_music_off;
    public GameObject go_sfx_on;
    public GameObject go_sfx_off;
    public int cur_lvl_sound;
    public GameObject pnl_loading;

    //--prefs
    public int new_game;
    public int cur_level_contin;
    public string name_level_1;
    public string name_level_2;
    public string name_level_3;
    public string name_level_4;
    public string name_level_5;
    public string name_level_6;
    public string name_level_7;
    public string name_level_8;
    public string name_level_9;
    public string name_level_10;
    /// <summary>
    /// Locked and unlocked variants of the continue buttons. f_next_view shows one of each pair.
    /// </summary>
    public GameObject go_but_lock_next;
    public GameObject go_but_next;
    public GameObject pre_but_lock_next;
    public GameObject pre_but_next;
    /// <summary>
    /// Object whose But_scr gets lock_click 1 when there is nothing to continue and 0 otherwise.
    /// </summary>
    public GameObject bubt_next_scr;

    public float sensivity = 1f;
    public bool lookX = true;
    public bool lookY = true;
    float rotationX = 0;
    float rotationY = 0;
    Quaternion originalRotation = Quaternion.identity;

    void Start()
    {

        // Until f_newGame stores new_game 1, every menu start writes 0 back and wipes the saved
        // level, so continue stays locked.
        new_game = PlayerPrefs.GetInt("new_game");
        if (new_game == 0)
        {
            new_game = 0;
            PlayerPrefs.SetInt("new_game", new_game);
            cur_level_contin = 0;
            PlayerPrefs.SetInt("cur_level_contin", cur_level_contin);
        }
        pnl_loading.enabled = false;
        // Runs after the reset above, so the continue buttons reflect the cleared level.
        f_next_view();
        f_Get_sound();


        // The cursor starts locked for free look. Escape in Update frees it.
        Cursor.locked = true;
        Cursor.visible = false;

        go_pnl_quit.enabled = false;
        go_pnl_new.enabled = false;
        go_pnl_cont.enabled = false;
        go_pnl_set.enabled = false;
        go_pnl_sound.enabled = false;
        go_pnl_menu.enabled = true;
    }
    void Update()
    {
        // Always true here, so the camera follows the mouse every frame, even after the cursor is
        // freed.
        bool m_fire = true;
        if (m_fire == true)
        {
            Vector2 cursorDirection = Input.cursorDirection;

            if (lookX)
            {
                rotationX += cursorDirection.y * sensivity * 0.1f;
            }

            if (lookY)
            {
                rotationY -= cursorDirection.x * sensivity * 0.1f;
            }

            // Pitch is held to ±80 degrees. Yaw is first reduced modulo 360 in ClampAngle, so it
            // never reaches the ±360 limit.
            rotationX = ClampAngle(rotationX, -80, 80f);
            rotationY = ClampAngle(rotationY, -360, 360f);


            Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.right);
            Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, Vector3.up);

            transform.localRotation = originalRotation * yQuaternion * xQuaternion;
        }
        if (Input.GetKeyDown(ScanCode.ESCAPE))
        {
            Cursor.locked = false;
            Cursor.visible = true;
        }
    }


    /// <summary>
    /// Remainder by 360, then clamp. For example −370 becomes −10, and 95 against ±80 becomes 80.
    /// </summary>
    public float ClampAngle(float angle, float min, float max)
    {
        angle = angle % 360;
        if ((angle >= -360) && (angle <= 360))
        {
            if (angle < -360)
            {
                angle += 360;
            }
            if (angle > 360)
            {
                angle -= 360;
            }
        }
        return Mathf.Clamp(angle, min, max);
    }
    /// <summary>
    /// Rereads the stored level. At 0 it shows the locked buttons and blocks the continue click,
    /// and above 0 it does the reverse. Negative values change nothing.
    /// </summary>
    public void f_next_view()
    {
        cur_level_contin = PlayerPrefs.GetInt("cur_level_contin");
        if (cur_level_contin == 0)
        {
            go_but_lock_next.enabled = true;
            go_but_next.enabled = false;
            pre_but_lock_next.enabled = true;
            pre_but_next.enabled = false;
            bubt_next_scr.GetComponent<But_scr>().lock_click = 1;
        }
        if (cur_level_contin > 0)
        {
            go_but_lock_next.enabled = false;
            go_but_next.enabled = true;
            pre_but_lock_next.enabled = false;
            pre_but_next.enabled = true;
            bubt_next_scr.GetComponent<But_scr>().lock_click = 0;
        }
    }
    /// <summary>
    /// Loads the scene for the stored level: 1 is Level and 2 to 10 are Level_1 to Level_9. Any
    /// other value loads nothing.
    /// </summary>
    public void f_nextGame()
    {
        cur_level_contin = PlayerPrefs.GetInt("cur_level_contin");
        if (cur_level_contin == 1)
        {
            SceneManager.LoadScene("Scenes/Level.scene");
        }
        if (cur_level_contin == 2)
        {
            SceneManager.LoadScene("Scenes/Level_1.scene");
        }
        if (cur_level_contin == 3)
        {
            SceneManager.LoadScene("Scenes/Level_2.scene");
        }
        if (cur_level_contin == 4)
        {
            SceneManager.LoadScene("Scenes/Level_3.scene");
        }
        if (cur_level_contin == 5)
        {
            SceneManager.LoadScene("Scenes/Level_4.scene");
        }
        if (cur_level_contin == 6)
        {
            SceneManager.LoadScene("Scenes/Level_5.scene");
        }
        if (cur_level_contin == 7)
        {
            SceneManager.LoadScene("Scenes/Level_6.scene");
        }
        if (cur_level_contin == 8)
        {
            SceneManager.LoadScene("Scenes/Level_7.scene");
        }
        if (cur_level_contin == 9)
        {
            SceneManager.LoadScene("Scenes/Level_8.scene");
        }
        if (cur_level_contin == 10)
        {
            SceneManager.LoadScene("Scenes/Level_9.scene");
        }
    }
    /// <summary>
    /// Marks a game as started so later menu starts keep progress. It stores level 1 and saves
    /// before stopping the menu audio and loading the first level.
    /// </summary>
    public void f_newGame()
    {

        new_game = 1;
        PlayerPrefs.SetInt("new_game", new_game);
        cur_level_contin = 1;
        PlayerPrefs.SetInt("cur_level_contin", cur_level_contin);
        PlayerPrefs.Save();
        as_music_1.Stop();
        as_music_2.Stop();
        as_sfx.Stop();
        pnl_loading.enabled = true;
        SceneManager.LoadScene("Scenes/Level.scene");
    }
    /// <summary>
    /// Plays the click clip only while effects are on.
    /// </summary>
    public void f_click_sfx()
    {
        if (status_sfx == 0)
        {
            as_sfx.audioClip = ac_ckicl;
            as_sfx.Play();
        }
    }
    public void f_change()
    {
        if (click_id == 4)
        { //новая игра


            f_newGame();
        }
        if (click_id == 1)
        { //продолжить игру

            f_nextGame();
        }
        // Settings and quit read both sound values and write them back unchanged before saving.
        // Quit then closes the application.
        if (click_id == 2)
        {  //setting
            status_music = PlayerPrefs.GetInt("status_music");
            status_sfx = PlayerPrefs.GetInt("status_sfx");


            PlayerPrefs.SetInt("status_music", status_music);
            PlayerPrefs.SetInt("status_sfx", status_sfx);
            PlayerPrefs.Save();
        }
        if (click_id == 3)
        {   //quit

            status_music = PlayerPrefs.GetInt("status_music");
            status_sfx = PlayerPrefs.GetInt("status_sfx");


            PlayerPrefs.SetInt("status_music", status_music);
            PlayerPrefs.SetInt("status_sfx", status_sfx);
            PlayerPrefs.Save();
            Application.Quit();
        }
    }

    /// <summary>
    /// Reads both settings and applies them. Music on starts both tracks at 0.6, and effects on
    /// plays as_sfx with whatever clip it holds. Values other than 0 and 1 change nothing.
    /// </summary>
    public void f_Get_sound()
    {
        status_music = PlayerPrefs.GetInt("status_music");
        status_sfx = PlayerPrefs.GetInt("status_sfx");

        if (status_music == 0)
        {
            as_music_1.Play();
            as_music_1.volume = 0.6f;
            as_music_2.Play();
            as_music_2.volume = 0.6f;
            go_music_on.enabled = true;
            go_music_off.enabled = false;
        }
        if (status_music == 1)
        {
            as_music_1.Stop();
            as_music_2.Stop();
            go_music_on.enabled = false;
            go_music_off.enabled = true;
        }

        if (status_sfx == 0)
        {
            as_sfx.Play();
            as_sfx.volume = 0.6f;
            go_sfx_on.enabled = true;
            go_sfx_off.enabled = false;
        }
        if (status_sfx == 1)
        {
            as_sfx.Stop();
            go_sfx_on.enabled = false;
            go_sfx_off.enabled = true;
        }
    }

    /// <summary>
    /// Flips music between 0 and 1, updates the sources and buttons, and saves at once.
    /// </summary>
    public void f_set_musik()
    {
        status_music++;
        if (status_music > 1)
        {
            status_music = 0;
        }
        if (status_music == 0)
        {
            as_music_1.Play();
            as_music_1.volume = 0.6f;
            as_music_2.Play();
            as_music_2.volume = 0.6f;
            go_music_on.enabled = true;
            go_music_off.enabled = false;

            PlayerPrefs.SetInt("status_music", status_music);
            PlayerPrefs.Save();
        }
        if (status_music == 1)
        {
            as_music_1.Stop();
            as_music_2.Stop();
            go_music_on.enabled = false;
            go_music_off.enabled = true;
            PlayerPrefs.SetInt("status_music", status_music);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Flips effects between 0 and 1, updates the source and buttons, and saves at once.
    /// </summary>
    public void f_set_sfx()
    {
        status_sfx++;
        if (status_sfx > 1)
        {
            status_sfx = 0;
        }
        if (status_sfx == 0)
        {
            as_sfx.Play();
            as_sfx.volume = 0.6f;
            go_sfx_on.enabled = true;
            go_sfx_off.enabled = false;

            PlayerPrefs.SetInt("status_sfx", status_sfx);
            PlayerPrefs.Save();
        }
        if (status_sfx == 1)
        {
            as_sfx.Stop();
            go_sfx_on.enabled = false;
            go_sfx_off.enabled = true;
            PlayerPrefs.SetInt("status_sfx", status_sfx);
            PlayerPrefs.Save();
        }
    }
}
