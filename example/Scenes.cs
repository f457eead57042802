/*
 * Builds the scenes that the engine would read from Scenes/*.scene, which are not written here:
 * Scenes/Menu.scene is the menu, and every other name is the one demo level, with next_level as
 * that scene's data would set it. Art is missing: every object is a plain named GameObject.
 * Things that the cursor or the player's look points at stand where a total look of (dx, dy)
 * from the start points (see Look).
 */
using FalcoEngine;

public static class Scenes
{
    public static void Build(string scene)
    {
        if (scene == "Scenes/Menu.scene")
        {
            Menu();
        }
        else
        {
            // Level.scene leads to 2, Level_k.scene to k + 2.
            string number = scene.Replace("Scenes/Level", "").Replace(".scene", "").TrimStart('_');
            Level(number == "" ? 2 : int.Parse(number) + 2);
        }
    }

    // Where a total mouse move of (dx, dy) from the start turns a look at radius units ahead.
    public static Vector3 Look(float dx, float dy, float radius)
    {
        return Quaternion.AngleAxis(-dx * 0.1f, Vector3.up) * Quaternion.AngleAxis(dy * 0.1f, Vector3.right) * new Vector3(0, 0, -radius);
    }

    static GameObject Make(string name, GameObject parent = null, Vector3 at = default)
    {
        GameObject o = new GameObject(name);
        if (parent != null)
        {
            o.transform.parent = parent.transform;
        }
        o.transform.localPosition = at;
        return o;
    }

    static GameObject Hidden(string name, GameObject parent = null, Vector3 at = default)
    {
        GameObject o = Make(name, parent, at);
        o.enabled = false;
        return o;
    }

    static AudioSource Audio(string name, string clip = null)
    {
        AudioSource source = Make(name).AddComponent<AudioSource>();
        source.audioClip = clip == null ? null : new AudioClip(clip);
        return source;
    }

    static void Menu()
    {
        GameObject camera = Make("Camera");
        Make("Cursor", camera, new Vector3(0, 0, -10));
        Menu_scr menu = camera.AddComponent<Menu_scr>();
        menu.go_pnl_menu = Make("Menu panel");
        menu.go_pnl_new = Hidden("New game panel");
        menu.go_pnl_cont = Hidden("Continue panel");
        menu.go_pnl_set = Hidden("Settings panel");
        menu.go_pnl_quit = Hidden("Quit panel");
        menu.go_pnl_sound = Hidden("Sound panel");
        menu.pnl_loading = Make("Loading panel");
        menu.as_music_1 = Audio("Music 1", "menu music");
        menu.as_music_2 = Audio("Music 2", "menu ambience");
        menu.as_sfx = Audio("Effects");
        menu.ac_ckicl = new AudioClip("click");
        menu.go_music_on = Make("Music on icon");
        menu.go_music_off = Make("Music off icon");
        menu.go_sfx_on = Make("Effects on icon");
        menu.go_sfx_off = Make("Effects off icon");

        MenuButton(menu, "New game", 4, -300, menu.go_pnl_new);
        GameObject next = MenuButton(menu, "Continue", 1, -100, menu.go_pnl_cont);
        menu.bubt_next_scr = next;
        menu.go_but_next = Make("Continue open icon", next);
        menu.go_but_lock_next = Make("Continue lock icon", next);
        menu.pre_but_next = Make("Continue panel open icon", menu.go_pnl_cont);
        menu.pre_but_lock_next = Make("Continue panel lock icon", menu.go_pnl_cont);
        MenuButton(menu, "Settings", 2, 100, menu.go_pnl_set);
        MenuButton(menu, "Quit", 3, 300, menu.go_pnl_quit);

        // The sound switches stand on the settings panel, above its Yes and No.
        SoundButton(menu, "Effects button", 0, -100);
        SoundButton(menu, "Music button", 1, 100);
    }

    // A menu button at (dx, 0) that opens its confirm panel, whose Yes at (-100, -200) hands id
    // to Menu_scr and whose No at (100, -200) goes back.
    static GameObject MenuButton(Menu_scr menu, string name, int id, float dx, GameObject confirm)
    {
        But_scr open = Button(menu, name, menu.go_pnl_menu, dx, 0, confirm);
        But_scr yes = Button(menu, name + " Yes", confirm, -100, -200, confirm);
        yes.its_confirm = 1;
        yes.id_but = id;
        But_scr no = Button(menu, name + " No", confirm, 100, -200, confirm);
        no.its_confirm = 1;
        no.its_cancel = 1;
        return open.gameObject;
    }

    static But_scr Button(Menu_scr menu, string name, GameObject panel, float dx, float dy, GameObject confirm)
    {
        GameObject o = Make(name, panel, Look(dx, dy, 10));
        But_scr button = o.AddComponent<But_scr>();
        button.stay_ = Make(name + " idle", o);
        button.ready_ = Make(name + " lit", o);
        button.cursor_ = GameObject.Find("Cursor");
        button.dist_ = 1;
        button.pnl_menu = menu.go_pnl_menu;
        button.pnl_just = confirm;
        button.menu_obj = menu.gameObject;
        return button;
    }

    static void SoundButton(Menu_scr menu, string name, int music, float dx)
    {
        GameObject o = Make(name, menu.go_pnl_set, Look(dx, 200, 10));
        sfxBut_scr button = o.AddComponent<sfxBut_scr>();
        button.stay_ = Make(name + " idle", o);
        button.ready_ = Make(name + " lit", o);
        button.cursor_ = GameObject.Find("Cursor");
        button.dist_ = 1;
        button.pl_ = menu.gameObject;
        button.its_musik_but = music;
    }

    static void Level(int nextLevel)
    {
        // The player starts at (0, 1, 0) looking along -z, on a floor from x -20 to 20 and z -30 to 6.
        GameObject player = Make("Player", null, new Vector3(0, 1, 0));
        player.AddComponent<Rigidbody>().size = new Vector3(1, 2, 1);
        AudioSource sfx = player.AddComponent<AudioSource>();
        PlaySound sound = player.AddComponent<PlaySound>();
        sound.WinSound = new AudioClip("win");
        sound.ClickSound = new AudioClip("click");
        sound.CubeClickSound = new AudioClip("cube click");
        sound.CubeWasPlacedSound = new AudioClip("cube placed");
        sound.JumpSound = new AudioClip("jump");
        sound.DieSound = new AudioClip("die");
        GameController game = player.AddComponent<GameController>();
        player.AddComponent<FirstPersonController>();
        GameObject cursor = Make("Cursor", player, new Vector3(0, 0, -2));
        GameObject carrier = Make("Carrier", player, new Vector3(0, 0, -2));
        Make("Floor", null, new Vector3(0, -0.5f, -12)).AddComponent<Rigidbody>().size = new Vector3(40, 1, 36);

        game.next_level = nextLevel;
        game.PS = sound;
        game.as_sfx = sfx;
        game.as_misic1 = Audio("Music 1", "level music");
        game.as_misic2 = Audio("Music 2", "level ambience");
        game.FinishCube = Make("Finish", null, new Vector3(0, 1, -26));
        game.loading_screen = Make("Loading screen");
        game.aim_stay = Make("Aim");
        game.aim_add = Make("Aim add");
        game.aim_drop = Make("Aim drop");
        game.pnl_restart = Make("Restart panel");
        game.pnl_exit = Make("Exit panel");
        game.InfoPanel = Hidden("Info panel");

        // The pause panel comes to the player; its buttons stand at (dx, 0) for dx -300 to 300.
        GameObject pause = Make("Pause panel");
        game.pnl_pause_info = pause;
        string[] names = { "Info", "Resume", "Restart", "Exit", "Effects", "Music" };
        float[] looks = { -300, -200, -100, 100, 200, 300 };
        for (int who = 0; who < names.Length; who++)
        {
            GameObject o = Make(names[who] + " button", pause, Look(looks[who], 0, 2));
            ButPause_scr button = o.AddComponent<ButPause_scr>();
            button.who_i = who;
            button.dist_i = 0.15f;
            button.cursror_i = cursor;
            button.player_i = player;
            button.but_stay_i = Make(names[who] + " button idle", o);
            button.but_ready_i = Make(names[who] + " button lit", o);
            button.obj_but = o;
            button.obj_panel = game.InfoPanel;
        }
        game.but_on_music = Make("Music on icon", pause);
        game.but_off_music = Make("Music off icon", pause);
        game.change_on_music = Make("Music on switch", pause);
        game.change_off_music = Make("Music off switch", pause);
        game.but_on_sfx = Make("Effects on icon", pause);
        game.but_off_sfx = Make("Effects off icon", pause);
        game.change_on_sfx = Make("Effects on switch", pause);
        game.change_off_sfx = Make("Effects off switch", pause);

        // Chapter markers to the left, where a look of (-900, 0), (-700, 0) and (-500, 0) from the
        // start points.
        chaps_scr previous = null;
        for (int i = 1; i <= 3; i++)
        {
            GameObject o = Make("Marker " + i, null, player.transform.position + Look(-1100 + 200 * i, 0, 6));
            o.AddComponent<Rigidbody>();
            chaps_scr marker = o.AddComponent<chaps_scr>();
            marker.ico_ready = Make("Marker " + i + " flag", o);
            marker.cur_stage = i == 1 ? 1 : 0;
            marker.ico_ready.enabled = i == 1;
            o.enabled = i == 1;
            if (previous != null)
            {
                previous.next_chaps = o;
                marker.prev_chaps = previous.gameObject;
            }
            previous = marker;
        }

        // The cube 4 units ahead, and three plates 6 ahead at x -14, 14 and 16.
        GameObject cube = Make("Cube", null, new Vector3(0, 1, -4));
        cube.AddComponent<Rigidbody>();
        cube.AddComponent<CubeMovement>().CubesRootObj = carrier;
        game.Cube = cube;
        CylinderController teleport = Plate("Teleport plate", -14, sound, Make("Teleport light", null, new Vector3(-14, 2, -6)));
        teleport.Teleport = true;
        teleport.TeleporTo = Make("Teleport target", null, new Vector3(12, 1, -12));
        Plate("Appear plate", 14, sound, Hidden("Appear obstacle", null, new Vector3(14, 1, -9))).AppearObstacle = true;
        Plate("Hide plate", 16, sound, Make("Hide obstacle", null, new Vector3(16, 1, -9)));

        Row_scr platform = Make("Platform", null, new Vector3(-12, 0, -20)).AddComponent<Row_scr>();
        platform.start_point = -20;
        platform.end_point = -14;
        platform.speed_ = 2;
        platform.pl_ = player;

        // Rises 0.1 a second from y -5: it reaches a player standing on the floor after a minute.
        Water_up_scr water = Make("Water", null, new Vector3(0, -5, -12)).AddComponent<Water_up_scr>();
        water.player_obj = player;
        water.speedUp_fl = 0.1f;

        redSquad_scr red = Make("Red square", null, new Vector3(-8, 0.1f, -10)).AddComponent<redSquad_scr>();
        red.player_ = player;

        Jump_scr pad = Make("Jump pad", null, new Vector3(6, 0.1f, 0)).AddComponent<Jump_scr>();
        pad.dist_i = 1.5f;
        pad.player_ = player;

        Zone_scr zone = Make("Zone", null, new Vector3(0, 1, -10)).AddComponent<Zone_scr>();
        zone.pl = player;
        zone.dist = 2;
        zone.zone_hide = Make("Zone wall", null, new Vector3(0, 1, -11));
        zone.zone_unhide = Make("Zone bridge", null, new Vector3(0, 1, -11));

        // The door stands open at local z 9 on its track and slides shut to 5.
        exitCheck_sacr door = Make("Door frame", null, new Vector3(0, 1, -14)).AddComponent<exitCheck_sacr>();
        door.door_clouse = Make("Door", Make("Door track", null, new Vector3(3, 1, -23)), new Vector3(0, 0, 9));
        door.cur_slider = 5;
        door.colli = Hidden("Door collider", null, new Vector3(3, 1, -18));
        door.colli.AddComponent<Rigidbody>().size = new Vector3(2, 2, 0.2f);
        door.dist_ = 2;

        // The exit block stands at local y 1 and sinks to -1 while the player is near its marker.
        exitCube_scr block = Make("Exit block", Make("Exit block base", null, new Vector3(0, 0, -18)), new Vector3(0, 1, 0)).AddComponent<exitCube_scr>();
        block.point_dist = Make("Exit marker", null, new Vector3(0, 1, -17));
        block.dist_ = 3;
        block.y_ = true;
        block.point_ = 1;
        block.slide_ = -1;

        GameObject screen = Make("Screen", null, new Vector3(0, 3, 5));
        VideoPlayer video = screen.AddComponent<VideoPlayer>();
        video.length = 2;
        video.loop = true;
        screen.AddComponent<AudioSource>().audioClip = new AudioClip("video sound");
        screen.AddComponent<PlayVideo>().material = new Material();

        TextInputTest label = Make("Label").AddComponent<TextInputTest>();
        label.text = label.gameObject.AddComponent<Text>();
        label.textInput = Make("Text input").AddComponent<TextInput>();
    }

    static CylinderController Plate(string name, float x, PlaySound sound, GameObject obstacle)
    {
        CylinderController plate = Make(name, null, new Vector3(x, 0.1f, -6)).AddComponent<CylinderController>();
        plate.PS = sound;
        plate.Obstacle = obstacle;
        return plate;
    }
}
