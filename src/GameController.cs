/*
 * Runs one level for a first-person player. It turns mouse movement into clamped camera rotation,
 * toggles pause with Escape, and casts a ray on mouse clicks to step puzzle objects forward or
 * back. It changes scenes on death, on falling, on reaching the finish and on leaving. Those scene
 * changes are delayed through three flag-and-timer pairs (restart_timer_call, call_loading_finish,
 * call_loading_exit): the call_ and f_call_ methods set a flag to 1, Update advances its timer
 * each frame, and the loader sets the flag to 2 so the countdown stops. Music and effect settings
 * are PlayerPrefs ints where 0 means on and 1 means off, and a level number is written under the
 * cur_level_contin key before each scene load.
 */
using FalcoEngine;

public class GameController : MonoBehaviour
{
    public GameObject LevelTextObj;
    public GameObject Cube;
    private Vector3 CubeDefaultPos;
    public GameObject FinishCube;
    /// <summary>
    /// Level that RestartGame reloads. Start reads it from PlayerPrefs.
    /// </summary>
    public int cur_level_contin;
    /// <summary>
    /// Level that UpdateLevel loads. Only Start (when the stored level is 0) and UpdateLevel (on
    /// 11) assign it, so otherwise it keeps the value set on the component.
    /// </summary>
    public int next_level;
    public Vector3 StartPosition;
    public PlaySound PS;
    public GameObject FinishGameText;
    public GameObject InfoPanel;
    /// <summary>
    /// 0 while playing and 1 while paused. Escape flips it, and mouse clicks are handled only at 0.
    /// </summary>
    public int pause_mode;
    public GameObject pnl_pause_info;
    public GameObject pnl_restart;
    public GameObject pnl_exit;
    public GameObject loading_screen;
    public GameObject sphera;
    /// <summary>
    /// 0 idle, 1 restart countdown running, 2 restart already triggered.
    /// </summary>
    int restart_timer_call;
    /// <summary>
    /// Restart countdown, advanced in Update by ten times the frame time.
    /// </summary>
    float restart_timer_float;
    /// <summary>
    /// Sound settings as stored in PlayerPrefs: 0 means on and 1 means off, for effects here and
    /// music below.
    /// </summary>
    public int status_sfx;
    public int status_music;

    public AudioSource as_misic1;
    public AudioSource as_misic2;
    public AudioSource as_sfx;
    public GameObject aim_stay;
    public GameObject aim_add;
    public GameObject aim_drop;
    public GameObject anytime_row;
    public GameObject but_off_music;
    public GameObject but_on_music;
    public GameObject change_off_music;
    public GameObject change_on_music;
    public GameObject but_off_sfx;
    public GameObject but_on_sfx;
    public GameObject change_off_sfx;
    public GameObject change_on_sfx;
    /// <summary>
    /// Finish flag: 0 idle, 1 counting down in Update, 2 once UpdateLevel has been called.
    /// </summary>
    public int call_loading_finish;
    /// <summary>
    /// Finish countdown. UpdateLevel runs once it passes 0.2.
    /// </summary>
    public float call_loadScreen_finish;
    /// <summary>
    /// Exit flag, using the same 0/1/2 pattern, ending in f_Menu.
    /// </summary>
    public int call_loading_exit;
    public float call_loadScreen_exit;
    public float sensivity = 1f;
    public bool lookX = true;
    public bool lookY = true;
    /// <summary>
    /// When true, the camera turns only while the right button is held, and the cursor is locked
    /// only then.
    /// </summary>
    public bool useRightMouseButton = false;
    public bool escapeForQuit = false;
    float rotationX = 0;
    float rotationY = 0;
    /// <summary>
    /// Rotation captured in Start. Yaw and pitch are applied on top of it each frame.
    /// </summary>
    Quaternion originalRotation = Quaternion.identity;
    public int Level = 1;

    /// <summary>
    /// Player height at or below which Update reloads the level at once.
    /// </summary>
    public float hight_dead_player = -5;

    void Start()
    {
        restart_timer_float = 0f;
        restart_timer_call = 0;
        call_loadScreen_finish = 0;
        call_loading_finish = 0;
        call_loadScreen_exit = 0;
        call_loading_exit = 0;
        anytime_row = null;
        aim_stay.enabled = true;
        aim_add.enabled = false;
        aim_drop.enabled = false;
        loading_screen.enabled = false;
        pnl_pause_info.enabled = false;
        pnl_restart.enabled = false;
        pnl_exit.enabled = false;
        Time.timeScale = 1;
        // A stored 0, which the menu writes until a new game is started, becomes level 1 with
        // level 2 next. next_level is not set for any other stored value.
        cur_level_contin = PlayerPrefs.GetInt("cur_level_contin");
        if (cur_level_contin == 0)
        {
            cur_level_contin = 1;
            PlayerPrefs.SetInt("cur_level_contin", cur_level_contin);
            next_level = 2;
        }

        CubeDefaultPos = Cube.transform.position;
        StartPosition = transform.position;

        originalRotation = transform.localRotation;

        // With right-button look off, the cursor stays locked for the whole level.
        if (!useRightMouseButton)
        {
            Cursor.locked = true;
            Cursor.visible = false;
        }
        // Applies the stored sound settings to the audio sources and toggle buttons straight away.
        status_music = PlayerPrefs.GetInt("status_music");
        status_sfx = PlayerPrefs.GetInt("status_sfx");
        f_view_soundALL();
    }

    void Update()
    {
        // Stays true unless right-button look is on, in which case the right button decides
        // whether the camera turns this frame.
        bool m_fire = true;
        if (useRightMouseButton)
        {
            m_fire = Input.GetMouseButton(1);
            Cursor.locked = m_fire;
            Cursor.visible = !m_fire;
        }
        Vector3 player_hight = transform.position;
        // Falling below the threshold reloads immediately, skipping the death countdown.
        if (player_hight.y <= hight_dead_player)
        {
            RestartGame();
        }
        if (m_fire == true)
        {
            Vector2 cursorDirection = Input.cursorDirection;

            if (lookX)
            {
                // Vertical mouse motion drives pitch and horizontal motion drives yaw. With
                // sensivity 1, each unit of cursor motion turns the view 0.1 degrees.
                rotationX += cursorDirection.y * sensivity * 0.1f;
            }

            if (lookY)
            {
                rotationY -= cursorDirection.x * sensivity * 0.1f;
            }

            // When paused or during a transition, the view is held to ±10 degrees of pitch and
            // ±270 of yaw. In play it is −25 to 80 pitch and ±360 yaw. Because the clamped value
            // is stored back, pushing past a limit does not build up hidden rotation.
            if (pause_mode > 0)
            {
                rotationX = ClampAngle(rotationX, -10f, 10f);
                rotationY = ClampAngle(rotationY, -270f, 270f);
            }
            if (pause_mode <= 0)
            {
                rotationX = ClampAngle(rotationX, -25f, 80f);
                rotationY = ClampAngle(rotationY, -360f, 360f);
            }
            if (restart_timer_call == 1)
            {
                rotationX = ClampAngle(rotationX, -10f, 10f);
                rotationY = ClampAngle(rotationY, -270f, 270f);
            }
            if (call_loading_finish == 1)
            {
                rotationX = ClampAngle(rotationX, -10f, 10f);
                rotationY = ClampAngle(rotationY, -270f, 270f);
            }
            if (call_loading_exit == 1)
            {
                rotationX = ClampAngle(rotationX, -10f, 10f);
                rotationY = ClampAngle(rotationY, -270f, 270f);
            }

            Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.right);
            Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, Vector3.up);

            // Yaw is combined before pitch, so pitch turns about the already-yawed right axis.
            transform.localRotation = originalRotation * yQuaternion * xQuaternion;

        }
        // Escape is ignored while any restart, finish or exit countdown is pending. Each accepted
        // press flips pause_mode between 0 and 1 and calls the matching pause or resume method.
        if (restart_timer_call == 0)
        {
            if (call_loading_exit == 0)
            {
                if (call_loading_finish == 0)
                {
                    if (Input.GetKeyDown(ScanCode.ESCAPE))
                    {
                        pause_mode++;
                        if (pause_mode > 1)
                        {
                            pause_mode = 0;
                        }

                        if (pause_mode == 0)
                        {
                            f_resumeGame();
                        }
                        if (pause_mode == 1)
                        {
                            f_pauseGame();
                        }
                    }
                }
            }
        }

        if (pause_mode == 0)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // The ray runs 1000 units along the view direction from the player position.
                Vector3 pos_from = transform.position;
                Vector3 pos_to = transform.position + gameObject.transform.forward * 1000f;
                RaycastHit hit = Physics.Raycast(pos_from, pos_to);
                if (hit.hasHit)
                {
                    // A hit whose rigidbody object carries chaps_scr is stepped forward. Any other
                    // hit only plays the plain click. The crosshair image and sound change only
                    // while effects are on.
                    if (hit.rigidbody.gameObject.GetComponent<chaps_scr>() != null)
                    {
                        hit.rigidbody.gameObject.GetComponent<chaps_scr>().f_press_next();
                        if (status_sfx == 0)
                        {
                            aim_stay.enabled = false;
                            aim_add.enabled = true;
                            aim_drop.enabled = false;
                            PS.PlayCubeClickSound();
                        }

                    }
                    else
                    {
                        if (status_sfx == 0)
                        {
                            aim_stay.enabled = true;
                            aim_add.enabled = false;
                            aim_drop.enabled = false;
                            PS.PlayClickSound();
                        }

                    }
                }
            }
            // Releasing either button puts the crosshair back to its resting image.
            if (Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(0))
            {
                aim_stay.enabled = true;
                aim_add.enabled = false;
                aim_drop.enabled = false;
            }
            if (Input.GetMouseButtonDown(1))
            {
                Vector3 pos_from = transform.position;
                Vector3 pos_to = transform.position + gameObject.transform.forward * 1000f;
                RaycastHit hit = Physics.Raycast(pos_from, pos_to);
                if (hit.hasHit)
                {
                    Debug.Log(hit.rigidbody.gameObject.name);

                    if (hit.rigidbody.gameObject.GetComponent<chaps_scr>() != null)
                    {
                        // The right button steps the same object backward and shows the drop
                        // crosshair.
                        hit.rigidbody.gameObject.GetComponent<chaps_scr>().f_press_prev();
                        if (status_sfx == 0)
                        {
                            aim_stay.enabled = false;
                            aim_add.enabled = false;
                            aim_drop.enabled = true;
                            PS.PlayCubeClickSound();
                        }
                    }
                    else
                    {
                        if (status_sfx == 0)
                        {
                            aim_stay.enabled = true;
                            aim_add.enabled = false;
                            aim_drop.enabled = false;
                            PS.PlayClickSound();
                        }
                    }
                }
            }
        }
        // Restart countdown. At 60 fps each frame adds about 0.167: frame one reaches 0.167, and
        // frame two reaches 0.333, which both freezes the body (over 0.2) and reloads (at least
        // 0.3) in that same frame. Setting 2 keeps the block from running again.
        if (restart_timer_call == 1)
        {
            if (restart_timer_float < 0.3f)
            {
                restart_timer_float += Time.deltaTime * 10;
                loading_screen.transform.position = gameObject.transform.position;
                Debug.Log("timer_R_:" + restart_timer_float);
            }
            if (restart_timer_float > 0.2f)
            {
                gameObject.GetComponent<Rigidbody>().isStatic = true;
            }
            if (restart_timer_float >= 0.3f)
            {
                RestartGame();
                restart_timer_call = 2;
            }
        }
        // Finish countdown at the same pace, so at 60 fps UpdateLevel runs on the second frame and
        // sets the flag to 2.
        if (call_loading_finish == 1)
        {
            call_loadScreen_finish += Time.deltaTime * 10;
            Debug.Log("timer_F_:" + restart_timer_float);
            if (call_loadScreen_finish > 0.2f)
            {
                UpdateLevel();
            }

        }
        // Exit countdown at the same pace, ending in f_Menu.
        if (call_loading_exit == 1)
        {
            call_loadScreen_exit += Time.deltaTime * 10;
            Debug.Log("timer_E_:" + restart_timer_float);
            if (call_loadScreen_exit > 0.2f)
            {
                f_Menu();
            }
        }


        // Coming within 3 units of an enabled finish object starts the level-complete sequence.
        if (Vector3.Distance(transform.position, FinishCube.transform.position) <= 3 && FinishCube.enabled)
        {
            call_UpdateLevel();
        }

    }

    /// <summary>
    /// Applies status_music and status_sfx to the audio sources and the on/off button pairs. Values
    /// other than 0 and 1 change nothing. Music on starts both tracks, at 0.6 and 0.2 volume.
    /// Effects on only sets the volume and plays nothing.
    /// </summary>
    public void f_view_soundALL()
    {

        if (status_music == 0)
        {
            as_misic1.Play();
            as_misic1.volume = 0.6f;
            as_misic2.Play();
            as_misic2.volume = 0.2f;
            but_off_music.enabled = true;
            but_on_music.enabled = false;
            change_on_music.enabled = true;
            change_off_music.enabled = false;
        }
        if (status_music == 1)
        {
            as_misic1.Stop();
            as_misic2.Stop();
            but_off_music.enabled = false;
            but_on_music.enabled = true;
            change_on_music.enabled = false;
            change_off_music.enabled = true;
        }

        if (status_sfx == 0)
        {
            as_sfx.volume = 0.6f;
            but_off_sfx.enabled = true;
            but_on_sfx.enabled = false;
            change_on_sfx.enabled = true;
            change_off_sfx.enabled = false;
        }
        if (status_sfx == 1)
        {
            as_sfx.Stop();
            but_off_sfx.enabled = false;
            but_on_sfx.enabled = true;
            change_on_sfx.enabled = false;
            change_off_sfx.enabled = true;
        }
    }
    /// <summary>
    /// Cycles music between on (0) and off (1), wrapping anything above 1 to 0. It then applies the
    /// new value and stores it.
    /// </summary>
    public void f_set_music()
    {
        status_music++;
        Debug.Log("M_click");
        if (status_music > 1)
        {
            status_music = 0;
        }
        if (status_music == 0)
        {
            f_view_soundALL();
            PlayerPrefs.SetInt("status_music", status_music);
            Debug.Log("M_click___0");
        }
        if (status_music == 1)
        {
            f_view_soundALL();
            PlayerPrefs.SetInt("status_music", status_music);
            Debug.Log("M_click___1");
        }
    }

    /// <summary>
    /// Same cycle for sound effects, applied and stored.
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
            f_view_soundALL();
            PlayerPrefs.SetInt("status_sfx", status_sfx);
        }
        if (status_sfx == 1)
        {
            f_view_soundALL();
            PlayerPrefs.SetInt("status_sfx", status_sfx);
        }
    }

    /// <summary>
    /// Enters pause without changing Time.timeScale from 1, and moves the info panel to the
    /// player's position.
    /// </summary>
    public void f_pauseGame()
    {
        pause_mode = 1;
        Time.timeScale = 1;



        pnl_pause_info.enabled = true;
        pnl_pause_info.transform.position = gameObject.transform.position;

        pnl_restart.enabled = false;


        pnl_exit.enabled = false;
    }
    /// <summary>
    /// Freezes time, frees the cursor and brings back the pause info panel in place of the restart
    /// and exit panels. pause_mode is left as it is, so Escape still resumes.
    /// </summary>
    public void f_pauseGame_cancelClick()
    {
        Time.timeScale = 0;
        Cursor.visible = true;
        Cursor.locked = false;

        pnl_pause_info.enabled = true;


        pnl_restart.enabled = false;


        pnl_exit.enabled = false;
    }
    /// <summary>
    /// Hides all three panels and sets time back to 1. Cursor lock is not restored here.
    /// </summary>
    public void f_resumeGame()
    {
        pause_mode = 0;
        Time.timeScale = 1;

        pnl_pause_info.enabled = false;

        pnl_restart.enabled = false;


        pnl_exit.enabled = false;
    }
    /// <summary>
    /// Freezes time and frees the cursor like the handler above, but shows only the restart panel.
    /// </summary>
    public void f_callRestartPNL()
    {
        Time.timeScale = 0;
        Cursor.visible = true;
        Cursor.locked = false;


        pnl_pause_info.enabled = false;

        pnl_restart.enabled = true;


        pnl_exit.enabled = false;
    }
    /// <summary>
    /// Freezes time and frees the cursor, showing only the exit panel.
    /// </summary>
    public void f_callExitPNL()
    {
        Time.timeScale = 0;
        Cursor.visible = true;
        Cursor.locked = false;


        pnl_pause_info.enabled = false;

        pnl_restart.enabled = false;


        pnl_exit.enabled = true;
    }
    /// <summary>
    /// Setting the exit flag to 2 stops Update from calling this again. The current level is saved
    /// so the menu's continue action reloads it.
    /// </summary>
    public void f_Menu()
    {

        call_loading_exit = 2;

        PlayerPrefs.SetInt("cur_level_contin", cur_level_contin);
        SceneManager.LoadScene("Scenes/Menu.scene");
    }




    /// <summary>
    /// Starts the delayed restart: plays the death sound, shows the loading screen, disables player
    /// movement and zeroes the countdown that Update advances.
    /// </summary>
    public void f_player_deadRed()
    {
        PS.PlayDieSound();
        loading_screen.enabled = true;
        gameObject.GetComponent<FirstPersonController>().enabled = false;
        restart_timer_call = 1;
        restart_timer_float = 0f;
    }



    /// <summary>
    /// Reloads the scene for cur_level_contin: 1 is Level, 2 to 5 are Level_1 to Level_4, 6 and 7
    /// go to the menu, and 8 to 10 are Level_7 to Level_9. Any other value loads nothing. Flag 2
    /// ends the countdown in Update.
    /// </summary>
    public void RestartGame()
    {
        restart_timer_call = 2;
        Time.timeScale = 1;
        PlayerPrefs.SetInt("cur_level_contin", cur_level_contin);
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
            SceneManager.LoadScene("Scenes/Menu.scene");
        }
        if (cur_level_contin == 7)
        {
            SceneManager.LoadScene("Scenes/Menu.scene");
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
    /// Plays the cube click without checking status_sfx.
    /// </summary>
    public void sfx_platform()
    {
        PS.PlayCubeClickSound();
    }


    /// <summary>
    /// Starts the delayed return to the menu. It shows the loading screen at the player, hides the
    /// crosshair, unpauses, freezes the player and raises the exit flag that Update counts down.
    /// </summary>
    public void f_call_exitLoad()
    {
        loading_screen.enabled = true;
        loading_screen.transform.position = gameObject.transform.position;

        aim_stay.enabled = false;
        aim_add.enabled = false;
        aim_drop.enabled = false;

        f_resumeGame();
        pause_mode = 0;
        gameObject.GetComponent<FirstPersonController>().enabled = false;
        gameObject.GetComponent<Rigidbody>().isStatic = true;
        call_loading_exit = 1;
    }

    /// <summary>
    /// Starts the delayed level change the same way. next_level is stored here and again in
    /// UpdateLevel.
    /// </summary>
    public void call_UpdateLevel()
    {

        PlayerPrefs.SetInt("cur_level_contin", next_level);

        loading_screen.enabled = true;
        loading_screen.transform.position = gameObject.transform.position;

        f_resumeGame();
        pause_mode = 0;

        aim_stay.enabled = false;
        aim_add.enabled = false;
        aim_drop.enabled = false;

        gameObject.GetComponent<FirstPersonController>().enabled = false;
        gameObject.GetComponent<Rigidbody>().isStatic = true;
        call_loading_finish = 1;
    }

    /// <summary>
    /// Same steps as the exit path, but it ends in RestartGame. The countdown continues from the
    /// current restart_timer_float, which only Start and f_player_deadRed reset to 0.
    /// </summary>
    public void f_call_restartLoad()
    {
        loading_screen.enabled = true;
        loading_screen.transform.position = gameObject.transform.position;

        f_resumeGame();
        aim_stay.enabled = false;
        aim_add.enabled = false;
        aim_drop.enabled = false;
        pause_mode = 0;
        gameObject.GetComponent<FirstPersonController>().enabled = false;
        gameObject.GetComponent<Rigidbody>().isStatic = true;
        restart_timer_call = 1;
    }
    /// <summary>
    /// Flag 2 keeps Update from calling this again. The scene follows next_level: 2 to 5 are
    /// Level_1 to Level_4, 6 and 7 the menu, and 8 to 10 Level_7 to Level_9. On 11 no scene loads,
    /// and both next_level and the stored level become 0, which the menu reads as nothing to
    /// continue.
    /// </summary>
    public void UpdateLevel()
    {
        call_loading_finish = 2;
        if (status_sfx == 0)
        {
            PS.PlayWinSound();
        }

        PlayerPrefs.SetInt("cur_level_contin", next_level);


        if (next_level == 2)
        {
            SceneManager.LoadScene("Scenes/Level_1.scene");
        }
        if (next_level == 3)
        {
            SceneManager.LoadScene("Scenes/Level_2.scene");
        }
        if (next_level == 4)
        {
            SceneManager.LoadScene("Scenes/Level_3.scene");
        }
        if (next_level == 5)
        {
            SceneManager.LoadScene("Scenes/Level_4.scene");
        }
        if (next_level == 6)
        {
            SceneManager.LoadScene("Scenes/Menu.scene");
        }
        if (next_level == 7)
        {
            SceneManager.LoadScene("Scenes/Menu.scene");
        }
        if (next_level == 8)
        {
            SceneManager.LoadScene("Scenes/Level_7.scene");
        }
        if (next_level == 9)
        {
            SceneManager.LoadScene("Scenes/Level_8.scene");
        }
        if (next_level == 10)
        {
            SceneManager.LoadScene("Scenes/Level_9.scene");
        }
        if (next_level == 11)
        {
            next_level = 0;
            PlayerPrefs.SetInt("cur_level_contin", next_level);
            Debug.Log("win");
        }
    }



    /// <summary>
    /// Takes the remainder by 360, which keeps the sign, then clamps into [min, max]. For example
    /// 370 becomes 10, and a pitch of 95 with limits −25 and 80 becomes 80.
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
}
