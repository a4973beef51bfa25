/*
 * Runs one level of a flying game: it picks the player craft from the store selection, charges a
 * per-level cash entry fee, drives the pause, completion and failure dialogs, drains a fuel gauge
 * on a timer, and hands scene changes to sliderMgr. Progress lives in PlayerPrefs (p_Cash,
 * health_Index, level_played, level_Unlocked). Public static flags such as isPause, isComplete and
 * isFailed are reset in Start, because statics outlive scene loads. When isComplete or isFailed
 * becomes true, Update shows the matching dialog once, guarded by per-instance once-flags.
 * Rewarded-ad and purchase requests go out through AdsManager and IAPManager, and the *_granted
 * methods apply their rewards.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;
using UnityEngine.Analytics;

public class Game_Manager : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives scene loads; Start resets it to 1 and a completed level sets it to
    /// that level's number.
    /// </summary>
    public static int current_Level_unlocked = 1;
    public bool isDemo_level;
    public bool isSegull_level;
    public GameObject segull;
    /// <summary>
    /// Public statics, readable without a reference; because statics outlive a scene, Start clears
    /// them every time the level loads.
    /// </summary>
    public static bool isPause = false, isComplete = false;
    /// <summary>
    /// Ensures the completion rewards in Update run only once; Start arms it.
    /// </summary>
    bool isCompleteOnce;
    public static bool isLevelShow = false;
    public static bool isFailed = false;
    /// <summary>
    /// isFailedOnce limits the failure dialog in Update to a single run; onFailedCallOnce gates the
    /// banner preference write inside it.
    /// </summary>
    bool isFailedOnce = true, onFailedCallOnce = true;
    /// <summary>
    /// Scene number passed to sliderMgr by the menu, next and continue actions.
    /// </summary>
    public int menuLevelNumber = 1;
    /// <summary>
    /// Level number set per scene; show_health keys the entry fee off it, and completion writes it
    /// to level_Unlocked.
    /// </summary>
    public int current_Level = 1;
    public Text current_level_text;
    int currentLevelNumber;
    /// <summary>
    /// Indexed by Store_Manager.plane_number in Start, so it needs an entry for whichever number
    /// was selected.
    /// </summary>
    public GameObject[] Player_Collection;
    public GameObject player;
    public GameObject gamePlay, instructionBG;
    Animation play_anim;
    public GameObject pauseDialogue, completeDialogue, failedDialogue, scoreObj, joyStick;
    public GameObject Camera_Start_anim;
    public Camera main_Camera;
    Text scoreText;
    /// <summary>
    /// Running total stored as p_Cash; Start reloads it, and completion adds current_score to it.
    /// </summary>
    public static int score;
    /// <summary>
    /// Completion bonus for this run only; it starts at 0 and is added to once, so it equals the
    /// value shown in cashEarned.
    /// </summary>
    int current_score;
    public GameObject loading;
    /// <summary>
    /// Static default used only to seed health_Index the first time; Start then overwrites it with
    /// the stored value, which show_health shows after "CASH:" and spends as entry fees.
    /// </summary>
    public static int index = 100000;
    public Text life_Health;
    public GameObject Alert;
    /// <summary>
    /// Set true by Bonus_health and false by Bonus_fuel just before the same rewarded-ad call, so
    /// it records which reward was requested.
    /// </summary>
    public static bool ad_bonus_health = true;
    /// <summary>
    /// Reset to 0 in Start; its value at completion picks the star count and the bonuses in Update.
    /// </summary>
    public static int sprite_obj_count;
    public GameObject[] stars_on_Complete;
    public static bool isLevel_Continue = false;
    public Text cashEarned, lifeCash;
    public GameObject throtle_Slider;
    Slider th_Slider;
    public GameObject handle_anim, hand;
    /// <summary>
    /// Raised by disable_start_camera and cleared by came_on, so the camera switch in Update
    /// happens once.
    /// </summary>
    bool isCamera = false;
    public GameObject squareCheckPoint;
    int player_number;
    public HeliController hel;
    public static Game_Manager instance;
    public GameObject[] fuel;
    public GameObject alert_fuel, fuel_Counter_bg;
    public GameObject fuel_end_text;
    /// <summary>
    /// isConsumeFuel latches on the first fuel tick with throttle above zero; isSquare_Sound lets
    /// the checkpoint sound play once.
    /// </summary>
    bool isConsumeFuel = false, isSquare_Sound = true;
  
    public static bool end_fuel_once;
    public bool isPlaying = false;
    int add_health_val;
    public AudioSource fuel_audio;
    public GameObject Wrong_Landing;
    /// <summary>
    /// Count of paid level entries, persisted as level_played; show_health charges a fee only when
    /// it equals current_Level minus 2.
    /// </summary>
    int level_played;
    public static bool isBreakPressed = false;
    bool alert_fuel_once = true;

    /// <summary>
    /// Current fuel gauge slot. The first drain tick lowers it to 10, so fuel needs at least 11
    /// entries; below 0 the tank is empty.
    /// </summary>
    int fuel_index = 11;
    /// <summary>
    /// Seconds between fuel ticks, used as both the first delay and the repeat rate in Start.
    /// </summary>
    public float fuel_decrease_rate = 5f;

    /// <summary>
    /// Registers the static instance and reads progress early; if level_played was never stored, it
    /// is written as 0 (the field's default) before being read back.
    /// </summary>
    void Awake()
    {
        instance = this;
        player_number = Store_Manager.plane_number;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if (!PlayerPrefs.HasKey("level_played"))
        {
            PlayerPrefs.SetInt("level_played", level_played);
        }
        level_played = PlayerPrefs.GetInt("level_played");
    }
   
    // Use this for initialization
    void Start()
    {
        // Clears any pending skip request and sets the banner preference each time the level
        // starts.
        PlayerPrefs.SetInt("SkipLevel", 0);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("fbbannerdestroye", 1);
        PlayerPrefs.Save();
        // Picks the craft chosen in the store. Slots 0 to 4 also take and enable their
        // HeliController; slots 5 and 6 keep hel as assigned in the inspector; any other number
        // keeps the inspector's player.
        switch (player_number)
        {
            case 0:
                player =Player_Collection[0];
                hel = player.GetComponent<HeliController>();
                hel.enabled = true;
                break;
            case 1:
                player = Player_Collection[1];
                hel = player.GetComponent<HeliController>();
                hel.enabled = true;
                break;
            case 2:
                player = Player_Collection[2];
                hel = player.GetComponent<HeliController>();
                hel.enabled = true;
                break;
            case 3:
                player = Player_Collection[3];
                hel = player.GetComponent<HeliController>();
                hel.enabled = true;
                break;
            case 4:
                player = Player_Collection[4];
                hel = player.GetComponent<HeliController>();
                hel.enabled = true;
                break;
            case 5:
                player = Player_Collection[5];
                break;
            case 6:
                player = Player_Collection[6];
                break;
        }
        // Restores normal speed and clears every static and once-flag, since the previous scene
        // may have left them set.
        Time.timeScale = 1;
        isPause = false; isLevelShow = false; isFailed = false;
       
        isFailedOnce = true;
        isComplete = false; isCompleteOnce = true; onFailedCallOnce = true;
        isLevel_Continue = false;
        isConsumeFuel = false;
        end_fuel_once = false;
        alert_fuel_once = true;
        ad_bonus_health = true;
        fuel_audio.mute = true;
        isBreakPressed = false;

        pauseDialogue.SetActive(false);
        completeDialogue.SetActive(false);
        failedDialogue.SetActive(false);
        scoreText = scoreObj.GetComponent<Text>();
        loading.SetActive(false);
       
        sprite_obj_count = 0;
        current_Level_unlocked = 1;
       
         if (PlayerPrefs.HasKey("p_Cash"))
        {
            score = PlayerPrefs.GetInt("p_Cash");
        }
        // On first run health_Index is seeded from the static default; the second check then
        // always reads the stored value back into index.
        if (!PlayerPrefs.HasKey("health_Index"))
        {
            PlayerPrefs.SetInt("health_Index", index);
        }
        if (PlayerPrefs.HasKey("health_Index"))
        {
            index = PlayerPrefs.GetInt("health_Index");
        }
        // show_health may charge the fee and schedule gameplay here, before play_anim is assigned
        // below; the scheduled calls run only after 0.5 s, by which time Start has finished.
        show_health();
        // After 3 s, Update switches the camera from looking at the player to following it.
        Invoke("disable_start_camera", 3f);

        th_Slider = throtle_Slider.GetComponent<Slider>();
        InvokeRepeating("countScore", 0.2f, 0.2f);
        // The first fuel tick comes after one full interval, not immediately.
        InvokeRepeating("changeFuelImage", fuel_decrease_rate, fuel_decrease_rate);
       current_level_text.text =  current_Level + "";
        play_anim = gamePlay.GetComponent<Animation>();
        // Demo levels repeat the throttle hint every 0.2 s after a 1.5 s delay.
        if (isDemo_level)
        {
            InvokeRepeating("play_throtle_animation", 1.5f, 0.2f);
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

    }

    /// <summary>
    /// Hands the view to the segull object by disabling the main camera and its follow script, then
    /// halves game speed 2.5 s later.
    /// </summary>
    void segull_camera() {
        main_Camera.enabled = false;
        main_Camera.GetComponent<SmoothFollow>().enabled = false;
        segull.SetActive(true);
        Invoke("time_scale_down", 2.5f);
    }
    void time_scale_down() { Time.timeScale = 0.5f; }
    //-----------------------------
    void play_throtle_animation()
    {
        // Shows the throttle hint until the player has once pushed the slider above 0.5. It then
        // stores Demo as 1 and hides the hint, after which both checks fail on every later call.
        if (PlayerPrefs.GetInt("Demo") == 0)
        {
            if (!play_anim.IsPlaying("game_play"))
            {
                play_anim["throttle_slide"].speed = 1;
                play_anim.Play("throttle_slide");
            }
        }
        if (th_Slider.value > 0.5f)
        {
            if (PlayerPrefs.GetInt("Demo") == 0)
            {
                PlayerPrefs.SetInt("Demo", 1);
                handle_anim.GetComponent<Image>().enabled = false;
                handle_anim.SetActive(false);
                hand.SetActive(false);
            }
        }

    }
    void game_Play_Sound()
    {
        PlaySound.instance.PlayFollowRouteSound();
    }
    /// <summary>
    /// Shows the gameplay HUD and joystick and restarts the game_play animation.
    /// </summary>
    void game_Play_active()
    {
        gamePlay.SetActive(true);
        play_anim.Play("game_play", PlayMode.StopAll);
        PlaySound.instance.PlayIncreaseSpeedSound();
        joyStick.SetActive(true);

    }
    /// <summary>
    /// Charges the entry fee for levels 2 to 7 the first time each is reached in order, then starts
    /// the level through level_type. The fee applies only when level_played equals current_Level
    /// minus 2. For example, level 4 with level_played 2 and 25000 cash leaves 5000 cash and
    /// level_played 3, and replaying level 4 later charges nothing. With too little cash,
    /// alert_dialogue shows and nothing starts. Any other level number matches no case, so neither
    /// the label nor level_type runs from here.
    /// </summary>
    void show_health()
    {
        switch (current_Level)
        {
            case 2:
                if (level_played == 0)
                {
                    if (index >= 10000)
                    {
                        index -= 10000;
                        level_played++;
                        PlayerPrefs.SetInt("level_played", level_played);
                        life_Health.text = "CASH: " + index;
                        level_type();
                        isPlaying = true;
                    }
                    else
                    {
                        alert_dialogue();
                    }
                }
                else
                {
                    life_Health.text = "CASH: " + index;
                    level_type();
                    isPlaying = true;
                }
                break;
            case 3:
                if (level_played == 1)
                {
                    if (index >= 10000)
                    {
                        index -= 10000;
                        level_played++;
                        PlayerPrefs.SetInt("level_played", level_played);
                        life_Health.text = "CASH: " + index;
                        level_type();
                        isPlaying = true;
                    }
                    else
                    {
                        alert_dialogue();
                    }
                }
                else
                {
                    life_Health.text = "CASH: " + index;
                    level_type();
                    isPlaying = true;
                }
                break;
            case 4:
                if (level_played == 2)
                {
                    if (index >= 20000)
                    {
                        index -= 20000;
                        level_played++;
                        PlayerPrefs.SetInt("level_played", level_played);
                        life_Health.text = "CASH: " + index;
                        level_type();
                        isPlaying = true;
                    }
                    else
                    {
                        alert_dialogue();
                    }
                }
                else
                {
                    life_Health.text = "CASH: " + index;
                    level_type();
                    isPlaying = true;
                }
                break;
            case 5:
                if (level_played == 3)
                {
                    if (index >= 30000)
                    {
                        index -= 30000;
                        level_played++;
                        PlayerPrefs.SetInt("level_played", level_played);
                        life_Health.text = "CASH: " + index;
                        level_type();
                        isPlaying = true;
                    }
                    else
                    {
                        alert_dialogue();
                    }
                }
                else
                {
                    life_Health.text = "CASH: " + index;
                    level_type();
                    isPlaying = true;
                }
                break;
            case 6:
                if (level_played == 4)
                {
                    if (index >= 40000)
                    {
                        index -= 40000;
                        level_played++;
                        PlayerPrefs.SetInt("level_played", level_played);
                        life_Health.text = "CASH: " + index;
                        level_type();
                        isPlaying = true;
                    }
                    else
                    {
                        alert_dialogue();
                    }
                }
                else
                {
                    life_Health.text = "CASH: " + index;
                    level_type();
                    isPlaying = true;
                }
                break;
                   case 7:
                if (level_played == 5)
                {
                    if (index >= 50000)
                    {
                        index -= 50000;
                        level_played++;
                        PlayerPrefs.SetInt("level_played", level_played);
                        life_Health.text = "CASH: " + index;
                        level_type();
                        isPlaying = true;
                    }
                    else
                    {
                        alert_dialogue();
                    }
                }
                else
                {
                    life_Health.text = "CASH: " + index;
                    level_type();
                    isPlaying = true;
                }
                break;
        }


        // Saved on every path, including those that leave index unchanged.
        PlayerPrefs.SetInt("health_Index", index);
    }
    /// <summary>
    /// Blocks play when the fee can't be paid: stops the flight sound, clears isPlaying and hides
    /// the gameplay controls behind the Alert panel.
    /// </summary>
    void alert_dialogue()
    {
        PlaySound.instance.flySound_Pause();
        isPlaying = false;
        gamePlay.SetActive(false);

        Alert.SetActive(true);
        joyStick.SetActive(false);
    }
    /// <summary>
    /// Chooses how the level begins: segull levels switch camera after 2 s, scene index 2 waits for
    /// InstructionClose, and all others show the HUD after 0.5 s and play the route sound after 1
    /// s.
    /// </summary>
    void level_type()
    {
        if (isSegull_level)
        {
            Invoke("segull_camera", 2f);
        }
        else if (Application.loadedLevel == 2)
        {
            instructionBG.SetActive(true);
        }
        else
        {
            Invoke("game_Play_active", 0.5f);
            Invoke("game_Play_Sound", 1f);

        }
    }
    /// <summary>
    /// Closes the instruction panel and starts the same delayed HUD and sound sequence as an
    /// ordinary level.
    /// </summary>
    public void InstructionClose() {
        instructionBG.SetActive(false);
        Invoke("game_Play_active", 0.5f);
        Invoke("game_Play_Sound", 1f);
    }

    /// <summary>
    /// Requests a rewarded ad for cash; exceptions from AdsManager are logged and swallowed, so the
    /// button never throws.
    /// </summary>
    public void Bonus_health()
    {
        ad_bonus_health = true;
        button_click_sound();

        try
        {
            AdsManager.Instance.showRewardedUnity();
        }

        catch (Exception ex)
        {
            Debug.LogException(ex, this);
        }
      
    }

    /// <summary>
    /// Adds the same amount as this level's entry fee, saves it and passes the loaded scene index
    /// to sliderMgr. Because level_played was not advanced when the fee failed, the next Start of
    /// this level charges the fee again. For example, level 5 with 12000 cash rises to 42000, then
    /// pays 30000 and enters with 12000.
    /// </summary>
    public void bonus_health_granted()
    {

        switch (current_Level)
        {
            case 2:
                index += 10000;
                break;
            case 3:
                index += 10000;
                break;
            case 4:
                index += 20000;
                break;
            case 5:
                index += 30000;
                break;
            case 6:
                index += 40000;
                break;
            case 7:
                index += 50000;
                break;
        }
        PlayerPrefs.SetInt("health_Index", index);

        currentLevelNumber = Application.loadedLevel;
        Alert.SetActive(false);
        loading.SetActive(true);
        PlaySound.instance.PlaneSoundCheck();
        PlaySound.instance.flySoundCheck();
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);


    }
    /// <summary>
    /// Only raises isCamera; the camera components are changed from Update.
    /// </summary>
    void disable_start_camera()
    {
        isCamera = true;

    }
    /// <summary>
    /// Turns off SmoothLookAt, turns on SmoothFollow and clears isCamera, so this runs once.
    /// </summary>
    void came_on()
    {
        Camera_Start_anim.GetComponent<SmoothLookAt>().enabled = false;
        Camera_Start_anim.GetComponent<SmoothFollow>().enabled = true;
        isCamera = false;
    }

   /// <summary>
   /// Static flag that stays true while the brake control is held; BreakPressedUp clears it.
   /// </summary>
   public void BreakPressedDown(UnityEngine.EventSystems.BaseEventData eventData) {
        isBreakPressed = true;
    }
   public void BreakPressedUp(UnityEngine.EventSystems.BaseEventData eventData) {
        isBreakPressed = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isCamera)
        {
            came_on();
        }
        // skipLevel stores 1 before its rewarded ad, and this block acts only once the value reads
        // 2. It raises level_Unlocked to at least this level, enables level selection and
        // continues, then resets the key to 0 so it runs once.
        if (PlayerPrefs.GetInt("SkipLevel")==2)
        {
            if (PlayerPrefs.GetInt("level_Unlocked") < current_Level)
            {
                PlayerPrefs.SetInt("level_Unlocked", current_Level);
            }
            PlayerPrefs.SetInt("isLevelSelectionEnable", 1);
            PlayerPrefs.Save();
            Continue();
            PlayerPrefs.SetInt("SkipLevel", 0);
            PlayerPrefs.Save();
            PlayerPrefs.SetInt("fbbannerdestroye", 1);
            PlayerPrefs.Save();
        }
        // Escape is ignored while a result dialog, the cash alert or the fuel counter is showing.
        // Open panels close before pause toggles: the instruction panel first, then the landing
        // instruction flag moves from 1 to 2, and each of these consumes the press.
        if (Input.GetKeyDown(KeyCode.Escape) && !isComplete && !isFailed && !Alert.activeInHierarchy && !fuel_Counter_bg.activeInHierarchy)
        {
            if (instructionBG != null && instructionBG.activeSelf)
            {
                InstructionClose();
                return;
            }
            else if (landingdetect.isLandingInstructionPanelClose == 1)
            {
                landingdetect.isLandingInstructionPanelClose = 2;
                return;
            }
            else
            {
                isPause = !isPause;
            }
            if (isPause)
            {
                // If the fuel alert is up, the press undoes the pause toggle and instead declines
                // the fuel offer exactly as close_fuel_bonus does.
                if (alert_fuel.activeInHierarchy)
                {
                    isPause = !isPause;
                    fuel_audio.mute = false;
                    Invoke("active_gameplay", 2f);
                    alert_fuel.SetActive(false);
                    fuel_Counter_bg.SetActive(true);
                    return;
                }
                PlaySound.instance.flySound_Pause();
                button_click_sound();
                // Time stops after a 1 s delay, so the sound and dialog changes start first;
                // resuming cancels the pending call.
                Invoke("TimeScaleTozero", 1f);
                pauseDialogue.SetActive(true);
                gamePlay.SetActive(false);
                completeDialogue.SetActive(false);
                failedDialogue.SetActive(false);
                joyStick.SetActive(false);
                // AdStatus is compared as the string "true"; ad errors are logged so that pausing
                // still completes.
                if (PlayerPrefs.GetString("AdStatus") == "true")
                {
                    try
                    {
                        PlayerPrefs.SetInt("fbbanner", 1);
                        PlayerPrefs.Save();
                        AdsManager.Instance.showUnityHeyzap();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogException(ex, this);
                    }

                }
            }
            else
            {
                // Resuming mirrors onResumeClick, including cancelling a freeze that has not fired
                // yet.
                Time.timeScale = 1;
                PlaySound.instance.PlaneSoundCheck();
                PlaySound.instance.flySoundCheck();
                pauseDialogue.SetActive(false);
                joyStick.SetActive(true);
                play_anim.Play("game_play", PlayMode.StopAll);
                gamePlay.SetActive(true);
                completeDialogue.SetActive(false);
                failedDialogue.SetActive(false);
                CancelInvoke("TimeScaleTozero");
            }
           
        }
        // Completion is handled once, and only when the run has not also failed and is not paused;
        // if both isComplete and isFailed are true, neither dialog is shown.
        if (isComplete)
        {
            if (!isFailed)
            {
                if (!isPause)
                {
                    if (isCompleteOnce)
                    {
                        isCompleteOnce = false;
                        PlaySound.instance.flySound_Pause();
                        PlaySound.instance.PlayCompleteSound();
                        // Starts from the stored value rather than index, and is written back
                        // below with any star bonus added.
                        add_health_val = PlayerPrefs.GetInt("health_Index");
                        // The count picks the reward: a score bonus of 2000 times (count + 1); one
                        // star for 0 or 1, two for 2 or 3, three for 4; and extra cash of 10000
                        // for 3 or 20000 for 4. For example, a count of 3 adds 8000 score and
                        // 10000 cash with two stars; a count above 4 matches no case and adds
                        // nothing.
                        switch (sprite_obj_count)
                        {
                            case 0:
                                current_score += 2000;
                                stars_on_Complete[0].SetActive(true);
                                Invoke("mission_complete_Reward", 0.1f);
                                lifeCash.text = "0";
                                break;
                            case 1:
                                current_score += 4000;
                                stars_on_Complete[0].SetActive(true);
                                Invoke("mission_complete_Reward", 0.1f);
                                lifeCash.text = "0";
                                break;
                            case 2:
                                current_score += 6000;
                                stars_on_Complete[0].SetActive(true); stars_on_Complete[1].SetActive(true);
                                Invoke("mission_complete_Reward", 0.1f);
                                Invoke("mission_complete_Reward", 0.4f);
                                lifeCash.text = "0";
                                break;
                            case 3:
                                current_score += 8000;
                                stars_on_Complete[0].SetActive(true); stars_on_Complete[1].SetActive(true);
                                Invoke("mission_complete_Reward", 0.1f);
                                Invoke("mission_complete_Reward", 0.4f);
                                add_health_val += 10000;
                                lifeCash.text = "10000";
                                break;
                            case 4:
                                current_score += 10000;
                                stars_on_Complete[0].SetActive(true); stars_on_Complete[1].SetActive(true); stars_on_Complete[2].SetActive(true);
                                Invoke("mission_complete_Reward", 0.1f);
                                Invoke("mission_complete_Reward", 0.5f);
                                Invoke("mission_complete_Reward", 0.7f);
                                lifeCash.text = "20000";
                                add_health_val += 20000;
                                break;
                        }
                        // level_Unlocked only ever rises, so replaying an earlier level keeps
                        // later ones open.
                        if (PlayerPrefs.GetInt("level_Unlocked") < current_Level)
                        {
                            PlayerPrefs.SetInt("level_Unlocked", current_Level);
                        }
                        current_Level_unlocked = current_Level;
                        score += current_score;
                        PlayerPrefs.SetInt("health_Index", add_health_val);
                        PlayerPrefs.SetInt("p_Cash", score);
                        gamePlay.SetActive(false);
                        completeDialogue.SetActive(true);
                        joyStick.SetActive(false);
                        Invoke("mission_complete_Welldone", 0.96f);
                        cashEarned.text = current_score + "";

                        // Restores normal speed in case a segull level halved it.
                        Time.timeScale = 1f;

                        if (PlayerPrefs.GetString("AdStatus") == "true")
                        {
                            Invoke("admobInterstitial", 0.2f);
                        }

                    }
                }
            }
        }

        // Failure is handled once, unless paused or also complete. The message picks the cause: a
        // wrong landing when water or environment collision was flagged while fuel remained,
        // otherwise the fuel-empty text when the gauge is below 0 and the mission timer has not
        // run out.
        if (isFailed)
        {
            if (!isPause)
            {
                if (!isComplete)
                {
                    if (isFailedOnce)
                    {
                        isFailedOnce = false;
                        print("WaterDetected:  " + collisionDetect.isWaterDetected);
                        print("environment_collision:  " + collisionDetect.environment_collision);
                        if ((collisionDetect.isWaterDetected && fuel_index >= 0) || (collisionDetect.environment_collision && fuel_index >= 0))
                        {
                            if (Wrong_Landing)
                            {
                                Wrong_Landing.SetActive(true);
                            }

                        }
                        else
                        {
                            if (fuel_index < 0 && !plane_activator.is_missionTimeOver)
                            {
                                fuel_end_text.SetActive(true);
                            }
                        }
                        PlaySound.instance.flySound_Pause();
                        PlaySound.instance.PlayFailedSound();
                        gamePlay.SetActive(false);
                        joyStick.SetActive(false);
                        failedDialogue.SetActive(true);
                        if (onFailedCallOnce)
                        {
                            onFailedCallOnce = false;
                            if (PlayerPrefs.GetString("AdStatus") == "true")
                            {
                                try
                                {
                                    PlayerPrefs.SetInt("fbbanner", 1);
                                    PlayerPrefs.Save();
                               
                                }
                                catch (Exception ex)
                                {
                                    Debug.LogException(ex, this);
                                }

                            }
                        }
                    }


                }
            }
        }
    }
    /// <summary>
    /// Shown 0.2 s after completion when ads are on; exceptions are logged.
    /// </summary>
    void admobInterstitial()
    {
        try
        {
            PlayerPrefs.SetInt("fbbanner", 1);
            PlayerPrefs.Save();
            AdsManager.Instance.ShowInterstitial();
        }
        catch (Exception ex)
        {
            Debug.LogException(ex, this);
        }
    }
    void mission_complete_Welldone()
    {
        PlaySound.instance.PlayWelldoneSound();
    }
    void mission_complete_Reward()
    {
        PlaySound.instance.PlayStarSound();
    }

    /// <summary>
    /// Runs every 0.2 s and only plays the pass-through sound, the first time the player comes
    /// within 70 units of squareCheckPoint; it is skipped while no checkpoint is assigned.
    /// </summary>
    void countScore()
    {
        if (squareCheckPoint)
        {
           float distance_forward = Vector3.Distance(player.transform.position, squareCheckPoint.transform.position);
            if (distance_forward < 70)
            {
               
                if (isSquare_Sound)
                {
                    isSquare_Sound = false;
                    PlaySound.instance.PlayPassThroughSound();
                }
               
            }

        }
    }

    /// <summary>
    /// Toggles isPause; only the branch that turns pause on changes anything here, and
    /// onResumeClick undoes it.
    /// </summary>
    public void onPauseClick()
    {
        isPause = !isPause;
        if (isPause)
        {
            button_click_sound();
            PlaySound.instance.flySound_Pause();
            Invoke("TimeScaleTozero", 1f);
            pauseDialogue.SetActive(true);
            gamePlay.SetActive(false);
            completeDialogue.SetActive(false);
            failedDialogue.SetActive(false);
            joyStick.SetActive(false);
            if (PlayerPrefs.GetString("AdStatus") == "true")
            {
                try
                {
                    PlayerPrefs.SetInt("fbbanner", 1);
                    PlayerPrefs.Save();
                    AdsManager.Instance.showUnityHeyzap();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex, this);
                }

            }
        }

    }
    /// <summary>
    /// Called through Invoke so the freeze lands 1 s after pausing; CancelInvoke on resume stops
    /// it.
    /// </summary>
    public void TimeScaleTozero()
    {
        Time.timeScale = 0;
    }
    /// <summary>
    /// Restores speed, sounds and the gameplay UI, and cancels any freeze still pending from the
    /// pause.
    /// </summary>
    public void onResumeClick()
    {
        Time.timeScale = 1;

        PlaySound.instance.PlaneSoundCheck();
        PlaySound.instance.flySoundCheck();

        isPause = false;
        button_click_sound();
        pauseDialogue.SetActive(false);
        play_anim.Play("game_play", PlayMode.StopAll);
        gamePlay.SetActive(true);
        completeDialogue.SetActive(false);
        failedDialogue.SetActive(false);
        joyStick.SetActive(true);
        PlayerPrefs.SetInt("fbbannerdestroye", 1);
        PlayerPrefs.Save();
        CancelInvoke("TimeScaleTozero");
    }

    /// <summary>
    /// Hides the interstitial, then continues 0.2 s later; Invoke counts scaled time, so the delay
    /// only elapses while Time.timeScale is above zero.
    /// </summary>
    public void Continue()
    {
        try
        {
            PlayerPrefs.SetInt("fbbannerdestroye", 1);
            PlayerPrefs.Save();
            AdsManager.Instance.HideAdmobInterstitial();
        }
        catch (Exception ex)
        {
            Debug.LogException(ex, this);
        }
        Invoke("Continuewithdelay", 0.2f);
    }
    /// <summary>
    /// Sets isLevel_Continue and sends menuLevelNumber to sliderMgr while the loading panel shows.
    /// </summary>
    public void Continuewithdelay()
    {
        Time.timeScale = 1;
        isPause = false;
        button_click_sound();
        isLevel_Continue = true;
        loading.SetActive(true);
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(menuLevelNumber);
    }

    /// <summary>
    /// Sets SkipLevel to 1, so Update can finish the skip once the key reads 2.
    /// </summary>
    public void skipLevel() {

        PlayerPrefs.SetInt("SkipLevel", 1);
        PlayerPrefs.Save();
        try
        {
            AdsManager.Instance.ShowRewardedUnityADS();
        }
        catch (Exception ex)
        {
            Debug.LogException(ex, this);
        }
    }

    /// <summary>
    /// onMenuClick and onNextClick have the same effect: normal speed, isLevelShow set and
    /// menuLevelNumber passed to sliderMgr.
    /// </summary>
    public void onMenuClick()
    {
        PlayerPrefs.SetInt("fbbannerdestroye", 1);
        PlayerPrefs.Save();
        Time.timeScale = 1;
        button_click_sound();
        Alert.SetActive(false);
        isLevelShow = true;
        loading.SetActive(true);
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(menuLevelNumber);
    }
    public void onNextClick()
    {
        PlayerPrefs.SetInt("fbbannerdestroye", 1);
        PlayerPrefs.Save();
        Time.timeScale = 1;
        button_click_sound();
        isLevelShow = true;
        Alert.SetActive(false);
        loading.SetActive(true);
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(menuLevelNumber);
    }

    /// <summary>
    /// Passes the loaded scene index to sliderMgr to replay this level.
    /// </summary>
    public void onRestartClick()
    {
        PlayerPrefs.SetInt("fbbannerdestroye", 1);
        PlayerPrefs.Save();
        Time.timeScale = 1;
        currentLevelNumber = Application.loadedLevel;
        Alert.SetActive(false);
        loading.SetActive(true);
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);
        button_click_sound();
    }

    void button_click_sound()
    {
        PlaySound.instance.PlayButtonSound();
    }

    /// <summary>
    /// Runs every fuel_decrease_rate seconds. Draining starts once the throttle has been above
    /// zero, and from then on advances only while play is live, HeliController.islanded_Success is
    /// true, and neither the fuel alert nor the fuel counter is shown.
    /// </summary>
    void changeFuelImage()
    {

        if (throtle_Slider.GetComponent<Slider>().value > 0 && !isConsumeFuel)
        {
            isConsumeFuel = true;
        }
        if (isConsumeFuel)
        {
            if (!isPause)
            {
                if (!isFailed)
                {
                    if (!isComplete)
                    {
                        if (HeliController.islanded_Success)
                        {
                            if (!alert_fuel.activeInHierarchy && !fuel_Counter_bg.activeInHierarchy)
                            {

                                // Each tick spends one slot; starting from 11, the gauge shows
                                // slot 10, then 9, and so on.
                                fuel_index--;

                                // The loop leaves only fuel[fuel_index] visible.
                                foreach (GameObject singlefuel in fuel)
                                {
                                    if (fuel_index >= 0)
                                    {
                                        //Check Fuel
                                        if (fuel_index == 1 && alert_fuel_once && !end_fuel_once)
                                        {
                                            fuel_audio.mute = false;
                                            fuel_index++;
                                            end_fuel_once = true;
                                            alert_fuel_once = false;
                                            alert_fuel.SetActive(true);
                                        }
                                        if (!alert_fuel.activeInHierarchy)
                                        {
                                            if (singlefuel == fuel[fuel_index])
                                            {
                                                singlefuel.SetActive(true);
                                            }
                                            else
                                            {
                                                singlefuel.SetActive(false);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Below 0 the tank is empty: the fuel sound mutes, and
                                        // fuel_end_force is broadcast through the player's
                                        // hierarchy once per fuel entry on each tick, without
                                        // requiring a receiver.
                                        fuel_audio.mute = true;
                                        player.transform.BroadcastMessage("fuel_end_force", SendMessageOptions.DontRequireReceiver);
                                
                                    }
                                }


                            }
                        }

                    }
                }



            }
        }
    }

    /// <summary>
    /// Purchase requests go to IAPManager; the matching granted methods apply the result.
    /// </summary>
    public void Buy_player_Health()
    {
        IAPManager.Instace.buy_healthBundle1();
    }
    public void Buy_player_Health2()
    {
        IAPManager.Instace.buy_healthBundle2();
    }
    /// <summary>
    /// Overwrites health_Index with the bundle amount rather than adding to it, then passes the
    /// loaded scene index to sliderMgr so the level can be entered with the new cash.
    /// </summary>
    public void inap_player_Health_granted()
    {
        PlayerPrefs.SetInt("health_Index", Store_Manager.healthBundle1_amount);
        index = PlayerPrefs.GetInt("health_Index");
        currentLevelNumber = Application.loadedLevel;
        Alert.SetActive(false);
        loading.SetActive(true);
        PlaySound.instance.PlaneSoundCheck();
        PlaySound.instance.flySoundCheck();
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
            try
            {
                PlayerPrefs.SetInt("fbbannerdestroye", 1);
                PlayerPrefs.Save();

            }
            catch (Exception ex)
            {
                Debug.LogException(ex, this);
            }

        }
    }
    /// <summary>
    /// Same as inap_player_Health_granted but with the second bundle amount and without the banner
    /// preference write.
    /// </summary>
    public void inap_player_Health_granted2()
    {
        PlayerPrefs.SetInt("health_Index", Store_Manager.healthBundle2_amount);
        index = PlayerPrefs.GetInt("health_Index");
        currentLevelNumber = Application.loadedLevel;
        Alert.SetActive(false);
        loading.SetActive(true);
        PlaySound.instance.PlaneSoundCheck();
        PlaySound.instance.flySoundCheck();
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);
    }

    public void inapp_fuel()
    {
        button_click_sound();
        IAPManager.Instace.buy_fuel();
    }
    /// <summary>
    /// Requests the rewarded ad for fuel, marking the request with ad_bonus_health set to false.
    /// </summary>
    public void Bonus_fuel()
    {
        button_click_sound();
        ad_bonus_health = false;
        try
        {
            AdsManager.Instance.showRewardedUnity();
        }

        catch (Exception ex)
        {
            Debug.LogException(ex, this);
        }

    }
    /// <summary>
    /// Refills the gauge to slot fuel_val, which must be a valid index into fuel, shows only that
    /// image, re-arms the low-fuel warning and closes the alert.
    /// </summary>
    public void bonus_fuel_granted(int fuel_val)
    {
        fuel_audio.mute = true;
        fuel_index = fuel_val;
        end_fuel_once = false;
        alert_fuel_once = true;
        foreach (GameObject singlefuel in fuel)
        {
            singlefuel.SetActive(singlefuel == fuel[fuel_index]);
        }
        alert_fuel.SetActive(false);
    }
    /// <summary>
    /// Declines the fuel offer: the fuel sound resumes, the fuel counter shows, and end_fuel_once
    /// clears after 2 s.
    /// </summary>
    public void close_fuel_bonus()
    {
        fuel_audio.mute = false;
        Invoke("active_gameplay", 2f);
        alert_fuel.SetActive(false);
        fuel_Counter_bg.SetActive(true);
    }
    void active_gameplay()
    {
        end_fuel_once = false;
    }

    /// <summary>
    /// Sends any queued analytics events before this manager goes away.
    /// </summary>
    void OnDestroy()
    {
        Analytics.FlushEvents();
    }
}
