/*
 * Acts as the scene-wide game controller that other scripts reach through the static me reference
 * set in Awake. Its Start coroutine records the main camera pose, creates a HIT_POS marker if none
 * is assigned, waits briefly, gathers Respawn-tagged spawn points, and then spawns the car, the
 * player, the boss and bot_nombre bots according to its flags before setting ready. EasyTouch
 * touch and drag events are subscribed in OnEnable and removed on disable or destroy. They feed
 * shared fields such as the drag direction flags, PickObj, hitscreen and hit_pos, which other
 * components can poll. Score, player life, bot respawns and the end screen pass through methods
 * such as addscore, hit_player, bot_dead and finish, and the isfinish flag stops most of them once
 * the level has ended.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class easy : MonoBehaviour {


    [Header("BASIC")]

    public List<control> inpot;

    [System.Serializable]
    public class control {
        public bool bta;
        public bool btb;
        public bool btx;
        public bool bty;
        public bool lsa;
        public bool rsa;
        public bool start;
        public bool back;
        public bool big_R;
        public bool big_L;
        public float trigger_R;
        public float trigger_L;

        public float h;
        public float v;
        public float h2;
        public float v2;
        public float h3;
        public float v3;
        public int type;
        /// <summary>
        /// Set by inpout to the A button name for this controller, for example "A_0" for index 0.
        /// </summary>
        public string bt_down;

        public GameObject cam;
        public GameObject menu;

        public Slider slid_life;
        public Slider slid_power;
        public Text txtpower;
        public Text txtscore;
        public int power;
        public Image icon;
        public Color color;
        public Gradient grad;
        public int score;
        public bool play;
    }

    /// <summary>
    /// Assigned in Awake, so when two easy components are alive the last one to wake is the one
    /// flechelook and other callers reach.
    /// </summary>
    public static easy me { get; private set; }

    void Awake()
    {
        me = this;
        // The 40 frames per second cap applies to the whole application, not only to this scene.
        Application.targetFrameRate = 40;
    }

    public GameObject car;
    public GameObject player;
    public GameObject[] start_pos;
    public bool ready;
    public ETCButton bt_boost;
    public Sprite[] sprite;
    public bool check;

    public int bonus_type;
    public GameObject[] obj_bonus;

    public bool create_car;
    public bool create_player;

    public bool create_boss;

    // son*****************************************************

    public AudioSource son_take_bonus;
    public AudioSource son_push_bonus;

    public bool boost;

    public int score;

    public Text txt_score;

    public GameObject menu_player;
    public GameObject menu_end;
    public bool active_end;

    public GameObject pos_out;



    // checker
    public bool is_on;

    // 2 mode camera car and person :
    public GameObject cam_car;
    public GameObject cam_player;

    // input
    public GameObject Control_car;
    public GameObject Control_enter;
    public GameObject Control_player;

    public GameObject iam;

    public GameObject Grenade;

    public GameObject explosion;

    public GameObject[] bonus;
    public GameObject objend;

    public GameObject[] targetspawn;

    public int invoke_finish;

    public bool isMount;

    public void repop()
    {

        {
            // get start poz

            GameObject[] gos = GameObject.FindGameObjectsWithTag("Respawn");
            // Integer Random.Range excludes its upper bound, so any index from 0 to gos.Length-1
            // can be picked. With no Respawn-tagged objects, Random.Range(0, 0) returns 0 and
            // gos[0] throws.
            Vector3 pos = gos[Random.Range(0, gos.Length)].transform.position;

            // lance une pop en explosion ...

            Instantiate(repop1, pos, Quaternion.identity);


        }
    }



    public void repopother()
    {
        {
            // get start poz

            GameObject[] gos = GameObject.FindGameObjectsWithTag("Finish");
            // Same random pick as repop, but over Finish-tagged objects, and it spawns repop2.
            Vector3 pos = gos[Random.Range(0, gos.Length)].transform.position;

            // lance une pop en explosion ...

            Instantiate(repop2, pos, Quaternion.identity);


        }
    }


    // FAST GUI

    [Header("Fast GUI")]
    public Slider vie1;
    public Slider vie2;
    public Slider Energie1;
    public Slider Energie2;
    public Basic_anim scriptboss;


    IEnumerator Start()
    {

        // Starts loading an interstitial ad through the shared ad controller singleton when the
        // scene starts.
        SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();

        // cam
        cam = Camera.main.transform.root.gameObject;



        // A new HIT_POS object is created only when no Transform was assigned in the Inspector;
        // On_TouchDown moves it to the ground point under a touch.
        if (hit_pos == null)
        {

            hit_pos = new GameObject().transform;
            hit_pos.name = "HIT_POS";
        }

        // Records the camera pose that Resest_Camera restores later.
        if (Camera.main != null)
        {
            cam_start_pos = Camera.main.transform.position;
            cam_start_rot = Camera.main.transform.rotation;

        }

        // A non-zero invoke_finish ends the level through finish after that many seconds.
        if (invoke_finish != 0) { Invoke("finish", invoke_finish); }

        yield return new WaitForSeconds(0.15f);

        // All three arrays receive the same Respawn-tagged objects: start_pos is used by the car
        // and player spawns, targetspawn by bots, and bonus for placing objend.
        start_pos = GameObject.FindGameObjectsWithTag("Respawn");
        targetspawn = GameObject.FindGameObjectsWithTag("Respawn");
        bonus = GameObject.FindGameObjectsWithTag("Respawn");



        // The order matters here: Create_car and Create_Perso read start_pos before Create_Boss
        // replaces it with Finish-tagged objects.
        if (create_car) { Create_car(); }
        if (create_player) { Create_Perso(1); }

        if (create_boss) { Create_Boss(); }
        int i = 0;
        // Each zero-delay Invoke queues one create_bot call, so the bot_nombre bots are spawned
        // after this loop and not inside it.
        while (i < bot_nombre)
        {
            Invoke("create_bot", 0f);
            i++;
        }




        // ready turns true, and info is cleared, 1.5 seconds after the spawns are queued.
        yield return new WaitForSeconds(1.5f);
        info = string.Empty;
        ready = true;
        yield return new WaitForSeconds(60f);
    }



    [Header("Repop")]

    public GameObject repop1;
    public string repoptag1;

    public GameObject repop2;
    public string repoptag2;

    public bool IkPass;

    public bool isfinish;

    public float gestureangle;

    public string info;

    public void txt_here(Vector3 pos)
    {
    }

    /// <summary>
    /// Setting isfinish here also makes On_Drag, On_TouchDown, On_DragEnd, create_bot and bot_dead
    /// return early. The Canvas_end prefab is loaded from a Resources folder.
    /// </summary>
    public virtual void finish()
    {

        if (!isfinish)
        {
            isfinish = true;
            Instantiate(Resources.Load("Canvas_end"));
        }
    }

    // CREATE A CAR_PIT
    public void Create_car()
    {

        // The car always spawns at the first Respawn point, using the prefab chosen by
        // GameManager.me.incar. objend, the target flechelook points at, then moves to a random
        // Respawn point.
        GameObject spawn = start_pos[0];
        GameObject new_car = Instantiate(GameManager.me.car[GameManager.me.incar].iam, spawn.transform.position, spawn.transform.rotation);
        iam = new_car;
        new_car.name = "Car";
        objend.transform.position = bonus[Random.Range(0, bonus.Length)].transform.position;
    }





    public void Create_Perso(int iam_int)
    {
        // inlevel modulo the spawn count cycles through spawn points: with 3 points, level 4 uses
        // start_pos[1].
        GameObject spawn = start_pos[GameManager.me.inlevel % start_pos.Length];
        GameObject player = Instantiate(GameManager.me.perso[GameManager.me.inperso].iam,                         //////////////////////////LA IAM 
                                                spawn.transform.position, spawn.transform.rotation);

        // The caller's index becomes Basic_anim.iam. Start passes 1, inpout passes the controller
        // index, and create_bot gives bots 0.
        player.GetComponent<Basic_anim>().iam = iam_int;
        iam = player;
        this.player = player;
        // hit_player, back_in_pose, after_shoot, player_shoot and regame all act on scriptplayer,
        // so a character must be created before any of them is called.
        scriptplayer = player.GetComponent<Basic_anim>();
        player.name = "Perso";

    }


    public void Create_Boss()
    {


        // Replaces start_pos with Finish-tagged objects, so any later Create_Perso call, for
        // example from inpout, picks its spawn from these instead.
        start_pos = GameObject.FindGameObjectsWithTag("Finish");
        GameObject spawn = start_pos[0];
        // The boss prefab comes from the perso list indexed by inlevel modulo its count; for
        // example, level 5 with 3 characters uses perso[2].
        GameObject new_boss = Instantiate(GameManager.me.perso[GameManager.me.inlevel % GameManager.me.perso.Count].iam,         //////////////////////////LA IAM 
                                                spawn.transform.position, spawn.transform.rotation);
        new_boss.name = "Boss";
        boss = new_boss;
        scriptboss = new_boss.GetComponent<Basic_anim>();
        new_boss.GetComponent<Basic_anim>().bot = true;
    }

    public void sound_click()
    {

        son_push_bonus.Play();


    }

    public bool send_hit = true;


    void OnEnable()
    {
        // The EasyTouch events are static, so these handlers stay attached until UnsubscribeEvent
        // removes them in OnDisable or OnDestroy.
        EasyTouch.On_TouchDown += On_TouchDown;
        EasyTouch.On_TouchUp += On_TouchUp;
        EasyTouch.On_Drag += On_Drag;
        EasyTouch.On_DragStart += On_DragStart;
        EasyTouch.On_DragEnd += On_DragEnd;
        EasyTouch.On_TouchStart += On_TouchStart;
    }


    public bool can_move = true;


    #region easy inpout !
    void OnDisable()
    {

        UnsubscribeEvent();
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }


    /// <summary>
    /// This runs from both OnDisable and OnDestroy. Removing a C# event handler that is not
    /// attached does nothing, so calling it twice does no harm.
    /// </summary>
    void UnsubscribeEvent()
    {
        EasyTouch.On_TouchDown -= On_TouchDown;
        EasyTouch.On_TouchStart -= On_TouchStart;
        EasyTouch.On_TouchUp -= On_TouchUp;
        EasyTouch.On_Drag -= On_Drag;
        EasyTouch.On_DragStart -= On_DragStart;
        EasyTouch.On_DragEnd -= On_DragEnd;
    }


    /// <summary>
    /// Raises the drag start event.
    /// </summary>
    /// <param name="gesture">Gesture.</param>
    public virtual void On_DragStart(Gesture gesture)
    {

    }

    /// <summary>
    /// Raises the drag event.
    /// </summary>
    /// <param name="gesture">Gesture.</param>
    public virtual void On_Drag(Gesture gesture)
    {
        // Without Drag_always, continuous drags set no flags, and only On_DragEnd reports a
        // direction.
        if (!Drag_always) { return; }
        if (isfinish) { return; }


        Drag_vector = gesture.swipeVector;
        // Diagonal swipes map to a horizontal flag only: UpLeft and DownLeft set drag_left, and
        // UpRight and DownRight set drag_right. drag_up and drag_down come only from pure Up and
        // Down swipes.
        if (gesture.swipe.ToString() == "Left")
        {
            drag_left = true;

        }
        else if (gesture.swipe.ToString() == "Right")
        {
            drag_right = true;

        }
        else if (gesture.swipe.ToString() == "Up")
        {
            drag_up = true;

        }
        else if (gesture.swipe.ToString() == "Down")
        {
            drag_down = true;

        }
        else if (gesture.swipe.ToString() == "DownRight")
        {
            drag_right = true;

        }
        else if (gesture.swipe.ToString() == "DownLeft")
        {
            drag_left = true;

        }

        else if (gesture.swipe.ToString() == "UpLeft")
        {
            drag_left = true;

        }

        else if (gesture.swipe.ToString() == "UpRight")
        {
            drag_right = true;

        }





        // Each drag frame schedules its own after_drag 0.1 seconds later without cancelling
        // earlier ones, so during a long drag the flags are cleared and set again repeatedly.
        Invoke("after_drag", 0.1f);






    }

    /// <summary>
    /// Raises the touch up event.
    /// </summary>
    /// <param name="gesture">Gesture.</param>
    public virtual void On_TouchUp(Gesture gesture)
    {
        // Clears the touch state that On_TouchStart set.
        hitscreen = false;
        PickObj = null;

        // Both screen halves run the same steps: set canhit, call pass on player1 and player2,
        // play the sound, and schedule after2, which resets canhit 0.3 seconds later. While canhit
        // is true, further releases do nothing.
        if (!canhit) { if (gesture.position.x < Screen.width / 2)
            {
                
            canhit = true;
            player1.pass();
            player2.pass();
            Invoke("after2",0.3f);
            son_push_bonus.Play();
            }
            else
            {
                son_push_bonus.Play();
                canhit = true;
                player1.pass();
                player2.pass();
                Invoke("after2",0.3f);
            }
}



    }

    public void after2()
    {
        canhit = false;

        
    }

    /// <summary>
    /// Raises the touch start event.
    /// </summary>
    /// <param name="gesture">Gesture.</param>
    public virtual void On_TouchStart(Gesture gesture)
    {

        hitscreen = true;
        if (gesture.pickedObject != null)
        {
            if (send_hit)
            {
                // With send_hit on, the touched object receives a hitme message.
                // DontRequireReceiver means objects without that method are skipped without an
                // error.
                gesture.pickedObject.SendMessage("hitme", SendMessageOptions.DontRequireReceiver);

            }
            PickObj = gesture.pickedObject;
        }
    }

    /// <summary>
    /// Raises the drag end event.
    /// </summary>
    /// <param name="gesture">Gesture.</param>
    public virtual void On_DragEnd(Gesture gesture)
    {
        if (isfinish) { return; }

        // The final swipe angle is kept in drag_float, and Drag_vector is reset to zero, dropping
        // the vector On_Drag last stored.
        drag_float = gesture.GetSwipeOrDragAngle();
        Drag_vector = Vector2.zero;
        Debug.Log(gesture.swipe.ToString());
        // Same direction mapping as On_Drag, but not gated by Drag_always, so a finished drag
        // always reports its direction.
        if (gesture.swipe.ToString() == "Left")
        {
            drag_left = true;

        }
        else if (gesture.swipe.ToString() == "Right")
        {
            drag_right = true;

        }
        else if (gesture.swipe.ToString() == "Up")
        {
            drag_up = true;

        }
        else if (gesture.swipe.ToString() == "Down")
        {
            drag_down = true;

        }
        else if (gesture.swipe.ToString() == "DownRight")
        {
            drag_right = true;

        }
        else if (gesture.swipe.ToString() == "DownLeft")
        {
            drag_left = true;

        }

        else if (gesture.swipe.ToString() == "UpLeft")
        {
            drag_left = true;

        }

        else if (gesture.swipe.ToString() == "UpRight")
        {
            drag_right = true;

        }


        Invoke("after_drag", 0.1f);


    }

    public virtual void after_drag()

    {
        drag_left = false;
        drag_right = false; drag_up = false; drag_down = false;
    }

    public virtual void On_TouchDown(Gesture gesture)
    {

        if (!can_move) { return; }
        if (!isfinish)
        {

            RaycastHit hit; Ray ray = Camera.main.ScreenPointToRay(gesture.position);

            // Only colliders on layer_ground within 5000 units count as a hit.
            if (Physics.Raycast(ray, out hit, 5000f, layer_ground.value))
            {
                // hit_pos moves only when Input.GetMouseButton(0) also reports the button as held.
                if (Input.GetMouseButton(0)) { hit_pos.transform.position = hit.point; }

                Debug.Log("easy");


            }
        }


    }
    #endregion




    public void invo_quit()
    {


        // Counts one more for the current level in GameManager.me.lvl; inlevel must be a valid
        // index into that list.
        GameManager.me.lvl[GameManager.me.inlevel] += 1;
    }

    public int combo;

    public fooballamericain player1;
    public fooballamericain player2;

    public ball go;

    public bool canhit;

    public float Global_Speed;

    public Vector3 last_pos;




    public void create_bot()

    {
        if (isfinish) { return; }
        // A random prefab spawns at a random Respawn point, so both bot and targetspawn must be
        // non-empty.
        GameObject bot_select = bot[Random.Range(0, bot.Length)];

        GameObject spawn = targetspawn[Random.Range(0, targetspawn.Length)];
        GameObject new_bot = Instantiate(bot_select, spawn.transform.position, spawn.transform.rotation);

        if (new_bot.GetComponent<Basic_anim>())
        {
            // Bots that carry Basic_anim get iam 0 and 4 life; any other bot spawns unchanged.
            new_bot.GetComponent<Basic_anim>().iam = 0;
            new_bot.GetComponent<Basic_anim>().life = 4;

        }

    }

    public void hit_player()

    {
        // Each hit removes one life. At zero or below, finish ends the level, and the UI still
        // receives the new value: life 1 becomes 0, finish runs, then UIlife.change(0) is called.
        scriptplayer.life--;

        if (scriptplayer.life <= 0)
        {

            finish();
        }

        UIlife.change(scriptplayer.life);
    }

    public void addscore()
    {

        // Adds 77 to 110 points, because the integer upper bound is excluded. objend then moves to
        // a random Respawn point, giving the arrow a new target.
        score += Random.Range(77, 111);
        objend.transform.position = bonus[Random.Range(0, bonus.Length)].transform.position;
        if (son_take_bonus != null) { 
        son_take_bonus.Play();
        }
    }





    public void hitcar(int sp)
    {

        Debug.Log("Car Hit");
    }

    public void crash()
    {

        finish();
    }



    IEnumerator ready_to_fight()
    {


        yield return new WaitForSeconds(0.1f);
    }

    public void back_in_pose()
    {
        gopos = null;
        can_move = true;

        // iam may hold the car or the player, so whichever object is currently controlled is moved
        // back to pp_start_pos and pp_start_rot.
        iam.transform.position = pp_start_pos;
        iam.transform.rotation = pp_start_rot;
        scriptplayer.nav.Resume();
    }

    #region COMBAT AREA 

    public float Cam_fov;
    public float Cam_Speed;

    public GameObject boss;

    public GroupUi UIlife;
    public int life;
    public GameObject bouton_dynamite;
    public GameObject bouton_start_fight;
    public GameObject bouton_start_shop;
    public Basic_anim scriptplayer;



    public bool youwin;

    public GameObject bot_cow;

    public GameObject gopos;

    public Text txt_info;
    public bool shoot_ready;
    public GameObject bouton_shoot;

    public Use Last_Use;

    public AudioSource son_bonus;
    public AudioSource son_best;

    public void after_shoot()//on tire
    {

        // shoot_ready lets only the first of after_shoot and player_shoot act in each shootout,
        // because both clear it.
        if (!shoot_ready) { return; }

        shoot_ready = false;
        Debug.Log("bot_Shoot");
        scriptplayer.life--;
        // Being shot costs one life and resets the GameManager money to zero.
        GameManager.me.money = 0;
        // At zero life the player dies and the level ends. Otherwise combat_fini removes bot_cow
        // and restores the cameras.
        if (scriptplayer.life <= 0) {


            // tuer le joueur :

            player.GetComponent<Animator>().Play("dead");
            bot_cow.GetComponent<Animator>().Play("hit");

            finish();

        }
        else
        {

            player.GetComponent<Animator>().Play("hit");
            bot_cow.GetComponent<Animator>().Play("hit");

            StartCoroutine("combat_fini");
        }

        player.BroadcastMessage("sf", SendMessageOptions.DontRequireReceiver);
        bot_cow.BroadcastMessage("sf", SendMessageOptions.DontRequireReceiver);
    }

    IEnumerator combat_fini()
    {
        // Hides the shoot button and destroys bot_cow 1.5 seconds later. It then switches back
        // from cam_player to cam and re-enables the player script.
        bouton_shoot.GetComponent<ETCButton>().visible = false;
        yield return new WaitForSeconds(1.5f);
        Destroy(bot_cow);

        cam.SetActive(true);
        cam_player.SetActive(false);
        scriptplayer.enabled = true;
    }

    public void player_shoot()// on se fait tirer dessus
    {

        if (!shoot_ready) { return; }
        shoot_ready = false;
        Debug.Log("Player_Shoot");
        // A win gives 1500 to 2999 points and a loot drop, and refills both life and Energie to 5.
        score += Random.Range(1500, 3000);
        invo.me.drop_loot();
        scriptplayer.life = 5;
        scriptplayer.Energie = 5;

        player.BroadcastMessage("sf", SendMessageOptions.DontRequireReceiver);
        bot_cow.BroadcastMessage("sf", SendMessageOptions.DontRequireReceiver);
        player.GetComponent<Animator>().Play("Cowboy");
        player.GetComponent<Animator>().Play("hit");
        bot_cow.GetComponent<Animator>().Play("dead");

        player.BroadcastMessage("sf", SendMessageOptions.DontRequireReceiver);
        bot_cow.BroadcastMessage("sf", SendMessageOptions.DontRequireReceiver);




        StartCoroutine("combat_fini");
    }

    IEnumerator dynamit()
    {

        Instantiate(Grenade, player.transform.position, Quaternion.identity);


        yield return new WaitForSeconds(1f);
    }



    #endregion

    public void Resest_Camera()
    {

        // Restores the camera pose recorded in Start.
        Camera.main.transform.position = cam_start_pos;
        Camera.main.transform.rotation = cam_start_rot;
        camera_look_here = null;
    }

    // camera
    [Header("Camera")]
    public GameObject camera_look_here;
    Vector3 cam_start_pos;
    Quaternion cam_start_rot;


    public Vector3 pp_start_pos;
    public Quaternion pp_start_rot;

    public Text combo1;
    public Text combo2;


    // ready to play

    public void regame()
    {
        Debug.Log("READY");

        cam.SetActive(true);
        menu_player.SetActive(true);

        // Food runs on the player every 30 seconds, first after 30 seconds. Calling regame twice
        // without outgame schedules it twice; CancelInvoke in outgame removes every pending Food
        // call.
        scriptplayer.InvokeRepeating("Food", 30, 30);
    }

    public void outgame()
    {
        Debug.Log("INfo");

        cam.SetActive(false);
        menu_player.SetActive(false);
        invo.me.TryOpen();

        scriptplayer.CancelInvoke("Food");
    }



    // position target

    public LayerMask layer_ground;
    public LayerMask layer_other;
    public Transform hit_pos;






    public void Update()

    {

        if (ready)
        {
        }
    }

    // boss to bot

    public void bot_dead()
    {
        if (isfinish) { return; }


        // Each dead bot gives 88 to 120 points and schedules a replacement 3 seconds later, which
        // keeps the bot count steady until the level ends and create_bot returns early.
        score += Random.Range(88, 121);
        Invoke("create_bot", 3f);
    }




    public void ChangeCam()
    {




        // LateUpdate resets canchange, so at most one switch happens per frame even if several
        // inputs call ChangeCam.
        if (!canchange)
        {
            canchange = true;
            // Leaving the car: the player is placed at pos_out and shown, the player camera and
            // controls turn on, and iam becomes the player.
            if (is_on == true)
            {
                is_on = false;
                Control_car.SetActive(false);
                cam_car.gameObject.SetActive(false);
                cam_player.gameObject.SetActive(true);
                Control_player.SetActive(true);

                this.player.transform.position = pos_out.transform.position;
                this.player.transform.rotation = pos_out.transform.rotation;
                player.SetActive(true);
                Debug.Log("Player Move");

                iam = player;
            }
            else if (is_on == false)
            {

                Debug.Log("Enter Car");

                // Entering the car: the car camera and controls turn on, the player is hidden, and
                // iam takes the car field.
                is_on = true;
                cam_car.gameObject.SetActive(true);
                Control_car.SetActive(true);
                cam_player.gameObject.SetActive(false);
                Control_player.SetActive(false);

                player.SetActive(false);
                iam = car;
            }
        }

    }

    public void take_bonus()
    {

        // One random sprite is used for both button states, so sprite must be non-empty. The bonus
        // also adds 100 to 249 points.
        int choose = Random.Range(0, sprite.Length);

        bt_boost.normalSprite = sprite[choose];
        bt_boost.pressedSprite = sprite[choose];
        bt_boost.activated = true;
        bt_boost.visible = true;

        son_take_bonus.Play();
        score += Random.Range(100, 250);
    }




    /// GLOBAL POWER

    public void inpout(int iam)

    {


        // Axis and button names are a base name plus the controller index; for example, index 1
        // reads L_XAxis_1. Unity throws an ArgumentException for any name missing from the Input
        // Manager.
        inpot[iam].h = Input.GetAxisRaw("L_XAxis_" + iam.ToString());
        inpot[iam].v = Input.GetAxisRaw("L_YAxis_" + iam.ToString());
        inpot[iam].h2 = Input.GetAxisRaw("R_XAxis_" + iam.ToString());
        inpot[iam].v2 = Input.GetAxisRaw("R_YAxis_" + iam.ToString());
        inpot[iam].h3 = Input.GetAxisRaw("DPad_XAxis_" + iam.ToString());
        inpot[iam].v3 = Input.GetAxisRaw("DPad_YAxis_" + iam.ToString());
        inpot[iam].trigger_R = Input.GetAxisRaw("TriggersR_" + iam.ToString());
        inpot[iam].trigger_L = Input.GetAxisRaw("TriggersL_" + iam.ToString());
        inpot[iam].bta = Input.GetButton("A_" + iam.ToString());
        inpot[iam].btb = Input.GetButton("B_" + iam.ToString());
        inpot[iam].btx = Input.GetButton("X_" + iam.ToString());
        inpot[iam].bty = Input.GetButton("Y_" + iam.ToString());

        // big_L and big_R have no underscore before the index; for example, index 1 reads big_L1.
        inpot[iam].big_L = Input.GetButton("big_L" + iam.ToString());
        inpot[iam].big_R = Input.GetButton("big_R" + iam.ToString());
        inpot[iam].lsa = Input.GetButton("LB_" + iam.ToString());
        inpot[iam].rsa = Input.GetButton("RB_" + iam.ToString());
        inpot[iam].start = Input.GetButton("Start_" + iam.ToString());
        inpot[iam].back = Input.GetButton("Back_" + iam.ToString());
        inpot[iam].bt_down = "A_" + iam.ToString();

        // Holding Start while this controller's play is false spawns a character for this index
        // through Create_Perso.
        if (Input.GetButton("Start_" + iam.ToString()))
        {
            if (!inpot[iam].play)
            {
                Create_Perso(iam);
            }
        }

    }



    public GameObject proche(List<GameObject> arrayPlayers, Vector3 pos)
    {
        GameObject tMin = null;
        // Objects 1000 units or more from pos are ignored, so the result is null for an empty list
        // or when every object is that far. On a tie, the first one found is kept.
        float minDist = 1000;

        foreach (GameObject t in arrayPlayers)
        {
            float dist = Vector3.Distance(t.transform.position, pos);
            if (dist < minDist)
            {
                tMin = t;
                minDist = dist;
            }
        }
        return tMin;
    }



    [Header("----------DRAG SYSTEM---------")]
    public bool Drag_always;
    public bool hitscreen;
    public bool drag_left;
    public bool drag_right;
    public bool drag_up;
    public bool drag_down;

    public bool drag_end;
    public Vector3 gesture_position;
    /// <summary>
    /// The object under the current touch, set in On_TouchStart and cleared on release.
    /// </summary>
    public GameObject PickObj;
    public Vector2 Drag_vector;
    public float drag_float;

    public GameObject Drag_Obj;



    // System follow
    public Collider2D Drag_Zone;

    /// <summary>
    /// Root object of the main camera, found in Start; regame, outgame and combat_fini switch it on
    /// or off.
    /// </summary>
    public GameObject cam;


    // BOT SYSTEM
    public int bot_nombre;
    /// <summary>
    /// Prefabs from which create_bot picks one at random.
    /// </summary>
    public GameObject[] bot;

    bool canchange = false;


    // jouer

    public int look_here;



    void LateUpdate()
    {
        // Runs after every Update, which allows ChangeCam to switch again on the next frame.
        canchange = false;
    }

}
