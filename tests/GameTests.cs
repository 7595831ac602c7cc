/*
 * Exercises the easy game controller: level start and timed spawns, finish, spawning the car,
 * character, boss and bots, scoring calls, pointer swipes and touches, lives, camera switching,
 * the energy timer, pad input, the nearest-object search, the shooting duel, camera reset and
 * level progress. Most tests start from Setup.Started, which has already played 0.2 s so the
 * character exists, and they drive time with Level.Play. Pointer input goes through Drag, Swipe
 * and Setup.Pointer, and each pointer state costs one step. Score rewards are checked as ranges
 * rather than exact values.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Counts the bots in play by their Enemy tag.
    /// </summary>
    static GameObject[] Bots() => GameObject.FindGameObjectsWithTag("Enemy");

    /// <summary>
    /// Builds a bot prefab tagged Enemy with a Basic_anim. The empty count after finish shows that
    /// Bots() finds only spawned copies, not this prefab.
    /// </summary>
    static GameObject Bot()
    {
        GameObject bot = Engine.Prefab("Bot");
        bot.tag = "Enemy";
        bot.AddComponent<Basic_anim>();
        return bot;
    }

    [Fact]
    public void Level_start_asks_for_an_ad_and_makes_what_its_flags_ask_for()
    {
        // The request count is read before the level is built, so the single extra request at the
        // first step can be checked.
        var ads = SA_Singleton<AndroidAdMobController>.instance;
        int asked = ads.interstitialRequests;
        easy game = Setup.Game();
        Assert.Same(game, easy.me);
        Assert.Equal(40, Application.targetFrameRate);
        // These flags are set before the first step because the start logic reads them there.
        game.create_boss = true;
        game.bot = new[] { Bot() };
        game.bot_nombre = 2;
        game.invoke_finish = 3;
        Engine.Step(Level.dt);
        Assert.Equal(asked + 1, ads.interstitialRequests);
        Assert.Same(Camera.main.gameObject, game.cam);
        Assert.Equal("HIT_POS", game.hit_pos.name);
        Assert.Null(game.player);
        // Timeline from the first step: the character, the boss and two bots appear within 0.2 s,
        // ready turns on between 0.2 and 1.7 s, and with invoke_finish = 3 the level finishes
        // between 1.7 and 3.1 s.
        Level.Play(0.2f);
        Assert.Equal("Perso", game.player.name);
        Assert.Equal("Boss", game.boss.name);
        Assert.Equal(2, Bots().Length);
        Assert.False(game.ready);
        Level.Play(1.5f);
        Assert.True(game.ready);
        Assert.False(game.isfinish);
        Level.Play(1.4f);
        Assert.True(game.isfinish);
    }

    [Fact]
    public void Finish_makes_the_end_screen_once()
    {
        easy game = Setup.Started();
        // The second call must not build a second end canvas.
        game.finish();
        game.finish();
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Canvas_end(Clone)");
    }

    [Fact]
    public void Create_car_puts_the_chosen_car_at_the_first_spawn_and_moves_objend()
    {
        easy game = Setup.Game();
        // Entry 1 of the car list holds a Jeep prefab and incar picks it; create_player is off, so
        // only the car is made.
        GameManager.me.car = new List<GameManager.choice> { new GameManager.choice(), new GameManager.choice { iam = Engine.Prefab("Jeep") } };
        GameManager.me.incar = 1;
        game.create_car = true;
        game.create_player = false;
        Level.Play(0.2f);
        Assert.Equal("Car", game.iam.name);
        Assert.Equal(game.start_pos[0].transform.position, game.iam.transform.position);
        Assert.Contains(game.objend.transform.position, Setup.Points("Respawn"));
    }

    [Fact]
    public void Create_Perso_makes_the_chosen_character_the_player()
    {
        easy game = Setup.Started();
        // Character 2 becomes both player and iam, and its Basic_anim becomes scriptplayer with
        // iam = 2, placed at start_pos[0].
        game.Create_Perso(2);
        Assert.Equal("Perso", game.player.name);
        Assert.Same(game.player, game.iam);
        Assert.Same(game.player.GetComponent<Basic_anim>(), game.scriptplayer);
        Assert.Equal(2, game.scriptplayer.iam);
        Assert.Equal(game.start_pos[0].transform.position, game.player.transform.position);
    }

    [Fact]
    public void Create_Boss_puts_a_bot_character_at_the_first_Finish_point()
    {
        easy game = Setup.Started();
        game.Create_Boss();
        Assert.Equal("Boss", game.boss.name);
        Assert.Equal(Setup.Points("Finish")[0], game.boss.transform.position);
        Assert.True(game.scriptboss.bot);
    }

    [Fact]
    public void Bots_spawn_with_four_lives_and_a_dead_one_scores_and_comes_back()
    {
        easy game = Setup.Game();
        game.bot = new[] { Bot() };
        game.bot_nombre = 1;
        // After 0.2 s the one requested bot stands on a Respawn point with 4 lives.
        Level.Play(0.2f);
        Assert.Equal(4, Bots()[0].GetComponent<Basic_anim>().life);
        Assert.Contains(Bots()[0].transform.position, Setup.Points("Respawn"));
        // Killing it scores 88 to 120 and adds another bot between 2.9 and 3.1 s later, so two
        // exist then.
        game.bot_dead();
        Assert.InRange(game.score, 88, 120);
        Level.Play(2.9f);
        Assert.Single(Bots());
        Level.Play(0.2f);
        Assert.Equal(2, Bots().Length);
    }

    [Fact]
    public void No_bot_is_made_or_scored_after_finish()
    {
        easy game = Setup.Game();
        game.bot = new[] { Bot() };
        // After finish, bot_dead, create_bot and a 3.2 s wait must make no bot and add no score.
        game.finish();
        game.bot_dead();
        game.create_bot();
        Level.Play(3.2f);
        Assert.Empty(Bots());
        Assert.Equal(0, game.score);
    }

    [Fact]
    public void Repop_uses_a_Respawn_point_and_repopother_a_Finish_point()
    {
        easy game = Setup.Started();
        game.repop1 = Engine.Prefab("Pop");
        game.repop2 = Engine.Prefab("Other");
        game.repop();
        game.repopother();
        Assert.Contains(Setup.Find("Pop(Clone)").transform.position, Setup.Points("Respawn"));
        Assert.Equal(Setup.Points("Finish")[0], Setup.Find("Other(Clone)").transform.position);
    }

    /// <summary>
    /// Presses at screen centre (640, 360), moves by the offset, then holds there for one more
    /// frame, stepping once per call; Swipe adds the release frame.
    /// </summary>
    static void Drag(float dx, float dy)
    {
        Setup.Pointer(640, 360, true);
        Setup.Pointer(640 + dx, 360 + dy, true);
        Setup.Pointer(640 + dx, 360 + dy, true);
    }

    static void Swipe(float dx, float dy)
    {
        Drag(dx, dy);
        Setup.Pointer(640 + dx, 360 + dy, false);
    }

    [Fact]
    public void Swipes_set_the_drag_flags_for_a_tenth_of_a_second()
    {
        easy game = Setup.Started();
        // An upward 100-pixel drag sets nothing while held. On release drag_up turns on with
        // drag_float = 90, and the flags clear within 0.1 s. With Drag_always, the flag and
        // Drag_vector are set while the pointer is still held.
        Drag(0, 100);
        Assert.False(game.drag_up);
        Setup.Pointer(640, 460, false);
        Assert.True(game.drag_up);
        Assert.Equal(90, game.drag_float, 3);
        Level.Play(0.1f);
        Assert.False(game.drag_up);
        game.Drag_always = true;
        Drag(0, 100);
        Assert.True(game.drag_up);
        Assert.Equal(100, game.Drag_vector.y);
    }

    [Fact]
    public void Diagonal_swipes_count_as_left_or_right_and_none_counts_after_finish()
    {
        easy game = Setup.Started();
        // A 45° swipe counts as horizontal: (100, 100) sets right and not up, and (−100, −100)
        // sets left and not down. Each swipe is followed by 0.1 s so the flags clear first, and
        // after finish no swipe counts.
        Swipe(100, 100);
        Assert.True(game.drag_right && !game.drag_up);
        Level.Play(0.1f);
        Swipe(-100, -100);
        Assert.True(game.drag_left && !game.drag_down);
        Level.Play(0.1f);
        game.finish();
        Swipe(-100, 0);
        Assert.False(game.drag_left);
    }

    /// <summary>
    /// The touched object receives hitme, and this counts the calls.
    /// </summary>
    class Target : MonoBehaviour
    {
        public int hits;
        void hitme() => hits++;
    }

    [Fact]
    public void Touch_start_hits_and_picks_the_touched_object_until_touch_up()
    {
        easy game = Setup.Started();
        var target = new GameObject("Target").AddComponent<Target>();
        target.gameObject.AddComponent<Collider>();
        // Placed so that the pointer at screen centre picks it.
        target.transform.position = new Vector3(0, 4, -1.07f);
        Setup.Pointer(640, 360, true);
        Assert.Equal(1, target.hits);
        Assert.Same(target.gameObject, game.PickObj);
        Assert.True(game.hitscreen);
        // Release clears PickObj and hitscreen; with send_hit off, a new tap must not call hitme
        // again.
        Setup.Pointer(640, 360, false);
        Assert.Null(game.PickObj);
        Assert.False(game.hitscreen);
        game.send_hit = false;
        Level.Tap(640, 360);
        Assert.Equal(1, target.hits);
    }

    [Fact]
    public void Touch_down_moves_hit_pos_to_the_ground_unless_it_cannot_move_or_finished()
    {
        easy game = Setup.Started();
        Setup.Pointer(640, 360, true);
        // A centre press puts hit_pos on the ground (y = 0) near z = 5.85; presses with can_move
        // off or after finish must leave it there.
        Assert.Equal(0, game.hit_pos.position.y, 3);
        Assert.InRange(game.hit_pos.position.z, 5.8f, 5.9f);
        game.can_move = false;
        Setup.Pointer(640, 200, true);
        game.can_move = true;
        game.finish();
        Setup.Pointer(640, 100, true);
        Assert.InRange(game.hit_pos.position.z, 5.8f, 5.9f);
    }

    [Fact]
    public void Take_bonus_arms_the_boost_button_plays_and_scores()
    {
        easy game = Setup.Started();
        game.bt_boost = new GameObject("Boost").AddComponent<ETCButton>();
        game.sprite = new[] { new Sprite(), new Sprite() };
        game.son_take_bonus = game.gameObject.AddComponent<AudioSource>();
        // Arms the boost button with one of the two sprites for both states, plays son_take_bonus
        // and scores 100 to 249.
        game.take_bonus();
        Assert.Contains(game.bt_boost.normalSprite, game.sprite);
        Assert.Same(game.bt_boost.normalSprite, game.bt_boost.pressedSprite);
        Assert.True(game.bt_boost.activated && game.bt_boost.visible && game.son_take_bonus.isPlaying);
        Assert.InRange(game.score, 100, 249);
    }

    [Fact]
    public void Addscore_scores_moves_objend_and_plays()
    {
        easy game = Setup.Started();
        game.son_take_bonus = game.gameObject.AddComponent<AudioSource>();
        // Scores 77 to 110, moves objend to a Respawn point and plays the sound.
        game.addscore();
        Assert.InRange(game.score, 77, 110);
        Assert.Contains(game.objend.transform.position, Setup.Points("Respawn"));
        Assert.True(game.son_take_bonus.isPlaying);
    }

    [Fact]
    public void Hit_player_takes_a_life_shows_it_and_finishes_at_zero()
    {
        easy game = Setup.Started();
        game.UIlife = new GameObject("Lives").AddComponent<GroupUi>();
        // Three life icons. From life 2, one hit leaves 1 life with only the first icon shown; the
        // second hit reaches 0, hides it and finishes the level.
        for (int i = 0; i < 3; i++) new GameObject("Life").transform.SetParent(game.UIlife.transform);
        game.scriptplayer.life = 2;
        game.hit_player();
        Assert.Equal(new[] { true, false, false }, Enumerable.Range(0, 3).Select(i => game.UIlife.transform.GetChild(i).gameObject.activeSelf));
        Assert.False(game.isfinish);
        game.hit_player();
        Assert.False(game.UIlife.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(game.isfinish);
    }

    /// <summary>
    /// Sets up the car and player cameras and controls, then switches once; inCar is the is_on
    /// state before that switch.
    /// </summary>
    static easy Cameras(bool inCar)
    {
        easy game = Setup.Started();
        game.is_on = inCar;
        game.car = new GameObject("Car");
        game.cam_car = new GameObject("Car camera");
        game.cam_player = new GameObject("Player camera");
        game.Control_car = new GameObject("Car controls");
        game.Control_player = new GameObject("Player controls");
        // Where the character appears on leaving the car.
        game.pos_out = Level.Point("Out", 4, 2);
        game.ChangeCam();
        return game;
    }

    [Fact]
    public void ChangeCam_gets_into_the_car_or_out_of_it()
    {
        easy game = Cameras(false);
        Assert.True(game.cam_car.activeSelf && game.Control_car.activeSelf);
        Assert.False(game.cam_player.activeSelf || game.Control_player.activeSelf || game.player.activeSelf);
        Assert.Same(game.car, game.iam);
        game = Cameras(true);
        Assert.False(game.cam_car.activeSelf || game.Control_car.activeSelf);
        Assert.True(game.cam_player.activeSelf && game.Control_player.activeSelf && game.player.activeSelf);
        Assert.Equal(game.pos_out.transform.position, game.player.transform.position);
        Assert.Same(game.player, game.iam);
        // After a step the switch works again and puts the player back in the car.
        Engine.Step(Level.dt);
        game.ChangeCam();
        Assert.True(game.is_on && game.cam_car.activeSelf);
    }

    [Fact]
    public void Regame_feeds_the_character_every_30_seconds_and_outgame_opens_the_inventory()
    {
        easy game = Setup.Started();
        game.menu_player = new GameObject("Menu");
        game.menu_player.SetActive(false);
        game.scriptplayer.Energie = 5;
        // regame turns the camera and menu on and starts the feeding timer, so 30.1 s drops
        // Energie from 5 to 4. outgame turns both off, opens the inventory panel and stops the
        // drop, so 30 more seconds leave it at 4.
        game.regame();
        Assert.True(game.cam.activeSelf && game.menu_player.activeSelf);
        Level.Play(30.1f);
        Assert.Equal(4, game.scriptplayer.Energie);
        game.outgame();
        Assert.False(game.cam.activeSelf || game.menu_player.activeSelf);
        Assert.True(invo.me.panel.activeSelf);
        Level.Play(30);
        Assert.Equal(4, game.scriptplayer.Energie);
    }

    [Fact]
    public void Inpout_reads_the_pad_and_its_Start_button_makes_a_character_when_not_playing()
    {
        easy game = Setup.Started();
        // Two pad slots; slot 0 reads the axes and buttons ending in _0.
        game.inpot = new List<easy.control> { new easy.control(), new easy.control() };
        Input.axes["L_XAxis_0"] = 0.5f;
        Input.buttons.Add("A_0");
        Input.buttons.Add("Start_0");
        // With play off, Start makes character 0; once play is set, a second read keeps the same
        // player.
        game.inpout(0);
        Assert.Equal(0.5f, game.inpot[0].h);
        Assert.True(game.inpot[0].bta && game.inpot[0].start);
        Assert.Equal(0, game.scriptplayer.iam);
        GameObject player = game.player;
        game.inpot[0].play = true;
        game.inpout(0);
        Assert.Same(player, game.player);
    }

    [Fact]
    public void Proche_finds_the_nearest_object_within_1000()
    {
        easy game = Setup.Game();
        var near = new List<GameObject> { Level.Point("A", 0, 10), Level.Point("B", 0, 20) };
        // From z = 18, B at 20 (2 away) beats A at 10 (8 away); from z = 2000 both are over 1000
        // away, so nothing is found.
        Assert.Same(near[1], game.proche(near, new Vector3(0, 0, 18)));
        Assert.Null(game.proche(near, new Vector3(0, 0, 2000)));
    }

    /// <summary>
    /// Duel setup: a cowboy bot with an animator, a visible shoot button, a duel camera, the
    /// character with the given life and disabled, shoot_ready set and 50 money.
    /// </summary>
    static easy Duel(int life)
    {
        easy game = Setup.Started();
        game.bot_cow = new GameObject("Cowboy");
        game.bot_cow.AddComponent<Animator>();
        game.bouton_shoot = new GameObject("Shoot");
        game.bouton_shoot.AddComponent<ETCButton>().visible = true;
        game.cam_player = new GameObject("Duel camera");
        game.scriptplayer.life = life;
        game.scriptplayer.enabled = false;
        game.shoot_ready = true;
        GameManager.me.money = 50;
        return game;
    }

    static string State(GameObject go) => go.GetComponent<Animator>().state;

    [Fact]
    public void Bot_shot_costs_a_life_and_the_money_once_then_the_duel_ends()
    {
        easy game = Duel(2);
        // Called twice to check it acts once: one life and all 50 money are lost, both play hit
        // and the button hides. Within 1.6 s the cowboy is destroyed, the main camera and the
        // character come back, and the duel camera turns off.
        game.after_shoot();
        game.after_shoot();
        Assert.Equal(1, game.scriptplayer.life);
        Assert.Equal(0, GameManager.me.money);
        Assert.Equal("hit", State(game.player));
        Assert.Equal("hit", State(game.bot_cow));
        Assert.False(game.isfinish);
        Assert.False(game.bouton_shoot.GetComponent<ETCButton>().visible);
        Level.Play(1.6f);
        Assert.False(game.bot_cow);
        Assert.True(game.cam.activeSelf && game.scriptplayer.enabled);
        Assert.False(game.cam_player.activeSelf);
    }

    [Fact]
    public void Bot_shot_on_the_last_life_kills_and_finishes()
    {
        easy game = Duel(1);
        // On the last life the character plays dead and the level finishes.
        game.after_shoot();
        Assert.Equal("dead", State(game.player));
        Assert.True(game.isfinish);
    }

    [Fact]
    public void Player_shot_scores_drops_loot_restores_the_character_and_ends_the_duel()
    {
        easy game = Duel(1);
        // Called twice to check it acts once: score 1500 to 2999, one loot, life and Energie back
        // at 5, and the cowboy dead and gone within 1.6 s.
        game.player_shoot();
        game.player_shoot();
        Assert.InRange(game.score, 1500, 2999);
        Assert.Equal(1, invo.me.loot);
        Assert.True(game.scriptplayer.life == 5 && game.scriptplayer.Energie == 5);
        Assert.Equal("hit", State(game.player));
        Assert.Equal("dead", State(game.bot_cow));
        Level.Play(1.6f);
        Assert.False(game.bot_cow);
        Assert.True(game.scriptplayer.enabled);
    }

    [Fact]
    public void Resest_Camera_puts_the_camera_back_without_a_look_target()
    {
        easy game = Setup.Started();
        Transform cam = Camera.main.transform;
        Vector3 start = cam.position;
        cam.position = new Vector3(5, 5, 5);
        cam.rotation = Quaternion.identity;
        game.camera_look_here = game.player;
        // The camera returns to its start position with an x rotation of 30°, and the look target
        // is cleared.
        game.Resest_Camera();
        Assert.Equal(start, cam.position);
        Assert.Equal(30, cam.eulerAngles.x, 3);
        Assert.Null(game.camera_look_here);
    }

    [Fact]
    public void Back_in_pose_returns_the_character_and_resumes_its_agent()
    {
        easy game = Setup.Started();
        game.pp_start_pos = new Vector3(1, 0, 2);
        game.pp_start_rot = Quaternion.Euler(0, 90, 0);
        game.can_move = false;
        game.scriptplayer.nav.isStopped = true;
        // Returns iam to the saved pose, allows moving again and restarts the navigation agent.
        game.back_in_pose();
        Assert.Equal(game.pp_start_pos, game.iam.transform.position);
        Assert.Equal(game.pp_start_rot, game.iam.transform.rotation);
        Assert.True(game.can_move);
        Assert.False(game.player.GetComponent<NavMeshAgent>().isStopped);
    }

    [Fact]
    public void Invo_quit_moves_the_current_level_on()
    {
        easy game = Setup.Game();
        GameManager.me.lvl = new int[3];
        GameManager.me.inlevel = 1;
        // lvl[inlevel] goes from 0 to 1 and the other entries stay 0.
        game.invo_quit();
        Assert.Equal(new[] { 0, 1, 0 }, GameManager.me.lvl);
    }

    [Fact]
    public void Crash_finishes_hitcar_logs_and_sound_click_plays()
    {
        easy game = Setup.Started();
        // hitcar logs Car Hit, sound_click plays son_push_bonus, and crash finishes the level.
        Assert.Contains("Car Hit", Setup.Log(() => game.hitcar(3)));
        game.sound_click();
        Assert.True(game.son_push_bonus.isPlaying);
        game.crash();
        Assert.True(game.isfinish);
    }
}
