/*
 * Runs the main menu, store, level-selection, settings and quit screens by switching GameObjects
 * on and off. Most screen changes first play an Animation clip backwards, then swap the screens
 * later through a delayed Invoke. Progress is read from PlayerPrefs: "level_Unlocked" decides
 * which levels are enabled, and "level_played" decides which level still charges a price, which
 * load_level checks against "health_Index". Escape presses in Update are handled by the first
 * matching open screen in a fixed order, and anim_played locks input until a delayed
 * anim_played_set releases it. The level buttons set level_number, which print_text,
 * level_selection_pannel and load_level all read.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using UnityEngine.Analytics;


public  class Menu_Manager : MonoBehaviour {
	/// <summary>
	/// Assigned only in Start, so it is not yet set for code that reads it before this object's
	/// Start has run.
	/// </summary>
	public static Menu_Manager instance;

	/// <summary>
	/// Each Escape press flips this flag. Every branch of the Update chain except the main-menu one
	/// flips it back, so only the menu case leaves it true, and the next press then runs play_quit.
	/// </summary>
	bool isEscape;

	public GameObject store_manager_;
	public GameObject player;
	public GameObject static_plane;
	public GameObject menu;
	public GameObject quitDialogue;
	public GameObject levelsDialogue;
	public GameObject[] levels_buttons;
	public GameObject[] levels_disable_buttons;
	public Text missions_Text;
	public GameObject[] plane_images;
	public GameObject settingDialogue;
	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject musicOn;
	public GameObject musicOff;
	public GameObject store_obj;
	public GameObject bg_Menu_Sprite;
	public GameObject bg_Store_Sprite;
	/// <summary>
	/// While set, Update clears every PlayerPrefs key on every frame.
	/// </summary>
	public bool deletePrefs;
	/// <summary>
	/// While set, Awake writes 6 to "level_Unlocked" on every launch.
	/// </summary>
	public bool unlock_All_levels;
	int levelUnlocked;
	/// <summary>
	/// Set to true when the main menu gives way to the store, and set back to false by the return
	/// paths and by Start.
	/// </summary>
	public static bool isPlay;

	public GameObject start;
	public GameObject start_disable;
    public GameObject locked_levels;
    public GameObject loading;
    public GameObject temploading;
	public static bool show_Admob_Once=true;
	bool isSound = true;
	bool isMusic = true;
	/// <summary>
	/// The selected level, from 1 to 6. It picks the switch branches, and minus 1 it indexes
	/// mission and obj_text.
	/// </summary>
	int level_number = 1;
	public Text level_Number_Text;
	/// <summary>
	/// Cached copy of "level_Unlocked", compared against level_number to choose between start and
	/// start_disable.
	/// </summary>
	int level_unlocked = 1;

	Animation menu_ani;
	Animation store_ani;
	Animation quit_ani;
	Animation level_ani;
	Animation setting_ani;

	/// <summary>
	/// Input lock for Escape. It is cleared during transitions and set again by anim_played_set
	/// after 2 s from Update or store_View, or after 4 s from play.
	/// </summary>
	bool anim_played = true;
    public GameObject container_Slider;
    public GameObject health_dialogue;
    public GameObject inapp_cash_dialogue;
	public GameObject ad_life_dialogue;

	/// <summary>
	/// Objective text for each level, indexed by level_number - 1. It needs an entry for every
	/// level that can be selected.
	/// </summary>
	public string[] all_objective_text;
	string[] obj_text;
	string[] empty_array;
	/// <summary>
	/// One Text per level at the same index as all_objective_text. print_text types into
	/// mission[level_number - 1].
	/// </summary>
	public Text[] mission;
	/// <summary>
	/// Seconds to wait after each typed letter. A one-frame yield is added on top of this.
	/// </summary>
	public float letterPause = 0.2f;
	/// <summary>
	/// Copy of "level_Unlocked"'s sibling pref "level_played". The level numbered level_played + 1
	/// is the one that charges a price; for example, with level_played 2, level 3 costs 20000.
	/// </summary>
	int level_played;
	public GameObject video_panel;
    public static bool is_videoForlevel;
	/// <summary>
	/// Static, so the count carries over while the scene reloads within one run. activate_loading
	/// shows an interstitial on every third load.
	/// </summary>
	public static int LevelSelectionAdCounter;

	void Awake () {
		
		// Gives "AdStatus" a default, because every ad helper compares it with "true".
		if (!PlayerPrefs.HasKey ("AdStatus")) {
			PlayerPrefs.SetString ("AdStatus", "true");
		}
		// On a first launch, level 1 is unlocked.
		if (!PlayerPrefs.HasKey ("level_Unlocked")) {
			PlayerPrefs.SetInt ("level_Unlocked", 1);
		}
		if (unlock_All_levels) {
			PlayerPrefs.SetInt ("level_Unlocked", 6);

		}
		// level_played still holds its default of 0 here, so a first launch stores 0.
		if (!PlayerPrefs.HasKey ("level_played")) {
			PlayerPrefs.SetInt ("level_played", level_played);
		}
		level_played = PlayerPrefs.GetInt ("level_played");
		// Runs in Awake, so the locked-button state is in place before Start picks the first
		// screen.
		level_unlocked_refresh ();

		store_ani = store_obj.GetComponent<Animation>();
		quit_ani = quitDialogue.GetComponent<Animation>();
		level_ani = levelsDialogue.GetComponent<Animation>();
		setting_ani = settingDialogue.GetComponent<Animation>();
		menu_ani=menu.GetComponent<Animation>();
		obj_text=all_objective_text;
	}

	/// <summary>
	/// Hides the first level_unlocked entries of levels_disable_buttons; for example, 3 hides
	/// indexes 0 to 2. The array therefore needs as many entries as the stored value, which is 6
	/// with unlock_All_levels. It only hides buttons and never shows them again. locked_levels is
	/// hidden once more than 3 levels are unlocked.
	/// </summary>
	public void level_unlocked_refresh()
	{
		if(PlayerPrefs.HasKey("level_Unlocked"))
		{
			level_unlocked = PlayerPrefs.GetInt("level_Unlocked");
			for(int i=0;i<level_unlocked;i++)
			{
				levels_disable_buttons[i].SetActive(false);
			}
			level_Number_Text.text ="1";
			if (level_unlocked > 3) {
				locked_levels.SetActive (false);
			}
		}
	}

	// Use this for initialization
	void Start ()
	{   
        
        instance = this;
        Time.timeScale =1;// resume if something paused
        level_number = 1;
		isEscape = false;
		isPlay = false;
		is_videoForlevel = false;

		// The icons follow the values MyAudioSettings loaded in its Awake. A value other than 0 or
		// 1 leaves both icons as they are.
		if (MyAudioSettings.background == 1) {
			musicOff.SetActive (false);
			musicOn.SetActive (true);
		} else if (MyAudioSettings.background == 0) {
			musicOff.SetActive (true);
			musicOn.SetActive (false);

		}

		if (MyAudioSettings.soundEffects == 1) {
			soundOff.SetActive (false);
			soundOn.SetActive (true);

		} else if (MyAudioSettings.soundEffects == 0) {
			soundOff.SetActive (true);
			soundOn.SetActive (false);
		}

		// When coming back from a level, the menu is skipped and the store opens directly. The
		// slider is shown about 1 s later by the pending Invoke.
		if (Game_Manager.isLevel_Continue) {
			menu.SetActive (false);
			store_obj.SetActive (true);
			isPlay = true;
			static_plane.SetActive (false);
			Store_Manager.instance.plane_price_refresh ();
			Invoke ("activate_container_Slider", 1.01f);
		} else {
			level_selection_pannel ();
		}
        // Hidden at once here. In the continue case, the Invoke scheduled above turns it on again.
        container_Slider.SetActive(false);
        // Keeps the device screen from dimming while this scene is running.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;


		HideAdmobInterstitial ();

    
	}
	/// <summary>
	/// Shows an interstitial only when "AdStatus" is "true". Any exception is logged, so a failing
	/// ad call does not stop the Invoke chain that scheduled it.
	/// </summary>
	void showAdmobInterstitial()
	{
		if (PlayerPrefs.GetString ("AdStatus")=="true") {
			try
			{
				AdsManager.Instance.ShowInterstitial ();
			}
			catch (Exception e) {
				Debug.LogException (e, this);
			}
		}
	}
	// Update is called once per frame
	void Update ()
	{
		// While this pref is 1, the menu is forced off on every frame.
		if (PlayerPrefs.GetInt("isLevelSelectionEnable") == 1) {
			menu.SetActive(false);
		}
		
		if (deletePrefs) {
			PlayerPrefs.DeleteAll();
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Presses that arrive while a transition holds the lock are ignored, but isEscape is
			// not flipped for them.
			if (anim_played) {
				
				isEscape = !isEscape;
				anim_played = false;
				if (isEscape) {
					// On the main menu, this press starts the quit sequence: menu_anim plays
					// backwards, and after 1 s play_click_anim_active shows the quit dialogue.
					if (menu.activeInHierarchy && !inapp_cash_dialogue.activeSelf && !ad_life_dialogue.activeSelf && !temploading.activeSelf) {
						ad_life_dialogue.SetActive (false);
						inapp_cash_dialogue.SetActive (false);
						// Setting speed to -1 and time to length plays the clip from its last
						// frame to its first. The delayed callback sets speed back to 1 so later
						// forward plays work.
						menu_ani ["menu_anim"].speed = -1f;
						menu_ani ["menu_anim"].time = menu_ani ["menu_anim"].length;
						menu_ani.Play ("menu_anim");
						Invoke ("play_click_anim_active", 1f);

					} else if (levelsDialogue.activeInHierarchy && !inapp_cash_dialogue.activeSelf && !ad_life_dialogue.activeSelf && !temploading.activeSelf) {
						// Flipped back, so this press does not count as opening the quit dialogue.
						isEscape = !isEscape;

						// The video panel closes first; the level screen closes on a later press.
						if (video_panel.activeSelf) {
							close_videoPanel ();
						} else {
							level_2_menu ();
							ad_life_dialogue.SetActive (false);
							inapp_cash_dialogue.SetActive (false);
						} 
					} else if (store_obj.activeInHierarchy && !inapp_cash_dialogue.activeSelf && !ad_life_dialogue.activeSelf && !temploading.activeSelf) {
						isEscape = !isEscape;
						// Only the animation and screen swap happen here. Unlike storeToMenu, the
						// background sprites, static_plane and isPlay are left as they are.
						storeToMenu_anim_play ();
						inapp_cash_dialogue.SetActive (false);
						ad_life_dialogue.SetActive (false);
					} else if (settingDialogue.activeInHierarchy) {
						isEscape = !isEscape;
						back_2_menu ();
					} else if (inapp_cash_dialogue.activeSelf) {
						isEscape = !isEscape;
						inapp_cash_dialogue.SetActive (false);
					} else if (temploading.activeSelf) {
						isEscape = !isEscape;
						temploading.SetActive (false);
					}
					// This is checked after the chain, so an open ad_life_dialogue is closed by
					// the same press that handled the screen behind it; the press opened no quit
					// dialogue either way.
					if (ad_life_dialogue.activeSelf) {
						isEscape = false;
						ad_life_dialogue.SetActive (false);
					}
				} else {
					// isEscape is false here, meaning the quit dialogue was open, so this press
					// closes it.
					play_quit ();
				}
				// Unlocks input after 2 s, later than the 1 s screen swaps.
				Invoke ("anim_played_set", 2f);
			}
		}
	}

	/// <summary>
	/// Completes the menu-to-quit swap and sets menu_anim's speed back to forward.
	/// </summary>
	void play_click_anim_active()
	{
		quitDialogue.SetActive (true);
		menu.SetActive (false);
		menu_ani ["menu_anim"].speed = 1f;

		Invoke("show_UnityVid",0.8f);

	}
	void show_UnityVid()
	{
		if (PlayerPrefs.GetString ("AdStatus")=="true") {
			try
			{
			}
			catch (Exception e) {
				Debug.LogException(e, this);

			}
		}
	}

	void anim_played_set()
	{
		anim_played = true;
	}
	/// <summary>
	/// Reverses quit_anim. After 1 s, quit_reverse_anim hides the dialogue and shows the menu
	/// again.
	/// </summary>
	void play_quit()
	{
		quit_ani ["quit_anim"].speed = -1f;
		quit_ani ["quit_anim"].time = quit_ani ["quit_anim"].length;
		quit_ani.Play ("quit_anim");
		Invoke ("quit_reverse_anim", 1f);
	}

	void quit_reverse_anim()
	{
		quitDialogue.SetActive (false);
		menu.SetActive (true);
		quit_ani ["quit_anim"].speed = 1f;
	}

	/// <summary>
	/// The timeline from the click: at 0 s the menu clip reverses; at 1 s delay_play shows the
	/// store and temploading appears; at 1.1 s an interstitial is shown; at 2.01 s the slider
	/// appears; at 2.9 s the interstitial is hidden; at 3 s temploading is hidden; at 4 s Escape is
	/// unlocked.
	/// </summary>
	public void play()
	{
		click_sound ();
		isPlay = true;
		anim_played = false;
		Invoke ("anim_played_set", 4f);
		static_plane.SetActive (false);
		Store_Manager.instance.plane_price_refresh ();
		play_click_anim ();
        Invoke("activate_container_Slider", 2.01f);
		Invoke ("activate_temploading", 1f);
		Invoke ("showAdmobInterstitial", 1.1f);
		Invoke ("HideAdmobInterstitial", 2.9f);
		Invoke ("deactivate_temploading", 3f);


	}

    void activate_container_Slider()
    {
        container_Slider.SetActive(true);
    }
	/// <summary>
	/// delay_play swaps the screens after a fixed 1 s, whatever the clip's real length.
	/// </summary>
	void play_click_anim()
	{
		Invoke ("delay_play", 1f);
		menu_ani ["menu_anim"].speed = -1f;
		menu_ani ["menu_anim"].time = menu_ani ["menu_anim"].length;
		menu_ani.Play ("menu_anim");
	}
	void delay_play()
	{
		menu.SetActive (false);
		store_obj.SetActive (true);
		menu_ani ["menu_anim"].speed = 1f;
	}
	/// <summary>
	/// Swaps the store for level selection without an animation. A failure while refreshing
	/// accessories is only logged.
	/// </summary>
	public void select_level_dialogue()
	{
		click_sound ();
		store_obj.SetActive (false);
		levelsDialogue.SetActive (true);
        try
        {
            Store_Manager.instance.active_plane_acessaries();

        }
        catch (Exception e) {
            Debug.LogException(e, this);
        }

	}
	public void more()
	{
		click_sound ();
		try
		{
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");

		}
		catch (Exception e) {
			Debug.LogException (e, this);
		}
	}

	public void share()
	{
		click_sound ();

        
        try
        {
            SocialNetworks.ShareURL("Airplane Real Flight Simulator", "https://play.google.com/store/apps/details?id=com.example.skyapp");
        }
        catch (Exception e) {
            Debug.LogException(e, this);
        }
	}

	/// <summary>
	/// Opens without an animation. Closing reverses "setting_anim 1" through back_2_menu.
	/// </summary>
	public void setting()
	{
		click_sound ();
		menu.SetActive(false);
		settingDialogue.SetActive(true);
		
	}

	/// <summary>
	/// Uses the same menu-to-store transition as play, but without temploading or ads. It also
	/// swaps to the store background.
	/// </summary>
	public void store_View()
	{
		click_sound ();
		isPlay = true;
		anim_played = false;
		Invoke ("anim_played_set", 2f);
		play_click_anim ();
		bg_Store_Sprite.SetActive (true);
		bg_Menu_Sprite.SetActive (false);
		Store_Manager.instance.plane_price_refresh ();
        Invoke("activate_container_Slider", 2.01f);

	}

	/// <summary>
	/// Clears isEscape, so the next Escape press starts the chain over.
	/// </summary>
	public void backToMenu()
	{
		click_sound ();
		isEscape = false;
		back_2_menu ();
		static_plane.SetActive (true);

		isPlay = false;
	}
	/// <summary>
	/// The callback hides both levelsDialogue and settingDialogue, so this path closes either
	/// screen.
	/// </summary>
	void back_2_menu()
	{
		setting_ani ["setting_anim 1"].speed = -1f;
		setting_ani ["setting_anim 1"].time = setting_ani ["setting_anim 1"].length;
		setting_ani.Play ("setting_anim 1");
		Invoke ("back_2_menu_anim", 1f);
	}

	void back_2_menu_anim()
	{
		menu.SetActive(true);
		levelsDialogue.SetActive(false);
		settingDialogue.SetActive(false);
		setting_ani ["setting_anim 1"].speed = 1f;
	}

	/// <summary>
	/// Goes back from level selection; level_2_menu_activation shows store_obj, not the menu.
	/// </summary>
	public void levelToMenu()
	{
		click_sound ();
		isEscape = false;
		level_2_menu ();
		static_plane.SetActive (true);

		isPlay = false;
	}

	void level_2_menu()
	{
		level_ani ["levels_anim"].speed = -1f;
		level_ani ["levels_anim"].time = level_ani ["levels_anim"].length;
		level_ani.Play ("levels_anim");
		Invoke ("level_2_menu_activation", 1f);
	} 

	void level_2_menu_activation()
	{
		levelsDialogue.SetActive (false);
		store_obj.SetActive (true);
		level_ani ["levels_anim"].speed = 1f;
	}
	/// <summary>
	/// The backgrounds change right away, while the store clip is still reversing for 1 s.
	/// </summary>
	public void storeToMenu()
	{
		click_sound ();
		storeToMenu_anim_play ();
		bg_Store_Sprite.SetActive (false);
		bg_Menu_Sprite.SetActive (true);
		static_plane.SetActive (true);
		Store_Manager.instance.enable_plane_OnBack ();

		isPlay = false;

	}
	void storeToMenu_anim_play()
	{
		Invoke ("store_2_menu", 1f);
		store_ani ["store_anim"].speed = -1f;
		store_ani ["store_anim"].time = store_ani ["store_anim"].length;
		store_ani.Play ("store_anim");
	}

	void store_2_menu()
	{
		store_obj.SetActive (false);
		menu.SetActive (true);
		store_ani ["store_anim"].speed = 1f;
	}

	/// <summary>
	/// Closes the quit dialogue and clears isEscape so the Escape chain starts fresh.
	/// </summary>
	public void noButton()
	{
		click_sound ();
		isEscape = false;
		play_quit ();
	}

	/// <summary>
	/// Sends pending analytics events before quitting the application.
	/// </summary>
	public void yesButton()
	{
		try
		{
			click_sound ();
			Analytics.FlushEvents ();
			Application.Quit ();
		}
		catch (Exception e) {
			Debug.LogException (e, this);
		}
	}
	/// <summary>
	/// Passes slider index 1, while level1 to level6 pass level_number + 1, which is 2 to 7.
	/// </summary>
	public void startLevel()
	{
		
		try
		{

			GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (1);

		}
		catch (Exception e) {
			Debug.LogException (e, this);
		}

	}

	/// <summary>
	/// Flips only this local flag and the icons; nothing is written to MyAudioSettings or
	/// PlayerPrefs.
	/// </summary>
	public void sound()
	{
		isSound = !isSound;

		if(isSound)
		{
			soundOff.SetActive(false);
			soundOn.SetActive(true);
		}
		else
		{
			soundOff.SetActive(true);
			soundOn.SetActive(false);
		}
	}
	public void music()
	{
		isMusic = !isMusic;
		
		if(isMusic)
		{
			musicOff.SetActive(false);
			musicOn.SetActive(true);
		}
		else
		{
			musicOff.SetActive(true);
			musicOn.SetActive(false);
		}
	}

	/// <summary>
	/// status true means sound on. soundEffects is first set to the opposite value, then the toggle
	/// saves 1 minus that value. For example, true sets 0, which saves 1 and ends as 1. PlaySound
	/// then rechecks the plane and fly sounds.
	/// </summary>
	public void MenuSound_click(bool status)
	{
		soundOff.SetActive(!status);
		soundOn.SetActive(status);

		if( status)
		{
			MyAudioSettings.soundEffects=0;
			MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();
		}
		else 
		{
			MyAudioSettings.soundEffects=1;
			MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();
		}

		PlaySound.instance.PlaneSoundCheck ();
		PlaySound.instance.flySoundCheck ();

	}

	/// <summary>
	/// Uses the same inversion as MenuSound_click: true stores 1, which turns music on. PlaySound
	/// then rechecks the background music.
	/// </summary>
	public void MenuMusic_click(bool status)
	{
		
		musicOff.SetActive(!status);
		musicOn.SetActive(status);

		if(status)
		{	
			MyAudioSettings.background=0;
			MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();
		}
		else 
		{
			MyAudioSettings.background=1;
			MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();
		}


		PlaySound.instance.BgMusicCheck ();
	}
	/// <summary>
	/// Each level button sets level_number, restarts the objective typing and price text, and shows
	/// start or start_disable by comparing with level_unlocked. For example, with 3 unlocked, level
	/// 4 shows start_disable. This button has no else branch, because "level_Unlocked" defaults to
	/// 1.
	/// </summary>
	public void level1_Button()
	{	
		level_number = 1;
		level_Number_Text.text = level_number + string.Empty;
		level_selection_pannel ();
		obj_text=empty_array;
		obj_text=all_objective_text;
		if (level_unlocked >= 1) {
			start.SetActive (true);
			start_disable.SetActive (false);
		}
		click_sound ();
	}

	public void level2_Button()
	{
		level_number = 2;
		level_Number_Text.text = level_number + string.Empty;
		level_selection_pannel ();
		obj_text=empty_array;
		obj_text=all_objective_text;
		if (level_unlocked >= 2) {
			start.SetActive (true);
			start_disable.SetActive (false);
		} else {
			start.SetActive (false);
			start_disable.SetActive (true);
		}
		click_sound ();
	}

	public void level3_Button()
	{
		level_number = 3;
		level_Number_Text.text = level_number + string.Empty;
		level_selection_pannel ();
		obj_text=empty_array;
		obj_text=all_objective_text;
		// Level 3 also hides locked_levels once it is reachable.
		if (level_unlocked >= 3) {
			start.SetActive (true);
			start_disable.SetActive (false);
			locked_levels.SetActive (false);
		} else {
			start.SetActive (false);
			start_disable.SetActive (true);
		}
		click_sound ();
	}

	public void level4_Button()
	{
		level_number = 4;
		level_Number_Text.text = level_number + string.Empty;
		level_selection_pannel ();
		obj_text=empty_array;
		obj_text=all_objective_text;
		if (level_unlocked >= 4) {
			start.SetActive (true);
			start_disable.SetActive (false);
		} else {
			start.SetActive (false);
			start_disable.SetActive (true);
		}
		click_sound ();
	}

	public void level5_Button()
	{
		level_number = 5;
		level_Number_Text.text = level_number + string.Empty;
		level_selection_pannel ();
		obj_text=empty_array;
		obj_text=all_objective_text;
		if (level_unlocked >= 5) {
			start.SetActive (true);
			start_disable.SetActive (false);
		} else {
			start.SetActive (false);
			start_disable.SetActive (true);
		}
		click_sound ();
	}

	public void level6_Button()
	{
		level_number = 6;
		level_Number_Text.text = level_number + string.Empty;
		level_selection_pannel ();
		obj_text=empty_array;
		obj_text=all_objective_text;
		if (level_unlocked >= 6) {
			start.SetActive (true);
			start_disable.SetActive (false);
		} else {
			start.SetActive (false);
			start_disable.SetActive (true);
		}
		click_sound ();
	}
	void OnDisable()
	{
	}
	/// <summary>
	/// Clears every mission Text, then types the selected objective one character at a time. Each
	/// character costs one frame plus letterPause, so 10 characters at 0.2 s take at least 2 s.
	/// Characters that come due while levelsDialogue is inactive are dropped, not buffered.
	/// </summary>
	IEnumerator print_text()
	{   
		foreach (Text item in mission) 
		{
			item.text = string.Empty;
		}
		switch(level_number)
		{
		case 1:
			mission [0].gameObject.SetActive (true);
			mission [0].enabled = true;
			// Runs after the selected Text is enabled, so that Text stays visible while the others
			// are turned off.
			disable_text ();
			foreach (char letter in obj_text[level_number-1].ToCharArray())
			{
				if(levelsDialogue.activeInHierarchy)
				{
					mission [0].text += letter;
				}
				yield return 0;
				yield return new WaitForSeconds (letterPause);
			}
			break;
		case 2:
			mission [1].gameObject.SetActive (true);
			mission [1].enabled = true;
			disable_text ();
			foreach (char letter in obj_text[level_number-1].ToCharArray())
			{
				if(levelsDialogue.activeInHierarchy)
				{
					mission [1].text += letter;
				}
				yield return 0;
				yield return new WaitForSeconds (letterPause);
			}
			break;
		case 3:
			mission [2].gameObject.SetActive (true);
			mission [2].enabled = true;
			disable_text ();
			foreach (char letter in obj_text[level_number-1].ToCharArray())
			{
				if(levelsDialogue.activeInHierarchy)
				{
					mission [2].text += letter;
				}
				yield return 0;
				yield return new WaitForSeconds (letterPause);
			}
			break;
		case 4:
			mission [3].gameObject.SetActive (true);
			mission [3].enabled = true;
			disable_text ();
			foreach (char letter in obj_text[level_number-1].ToCharArray())
			{
				if(levelsDialogue.activeInHierarchy)
				{
					mission [3].text += letter;
				}
				yield return 0;
				yield return new WaitForSeconds (letterPause);
			}
			break;
		case 5:
			mission [4].gameObject.SetActive (true);
			mission [4].enabled = true;
			disable_text ();
			foreach (char letter in obj_text[level_number-1].ToCharArray())
			{
				if(levelsDialogue.activeInHierarchy)
				{
					mission [4].text += letter;
				}
				yield return 0;
				yield return new WaitForSeconds (letterPause);
			}
			break;
		case 6:
			mission [5].gameObject.SetActive (true);
			mission [5].enabled = true;
			disable_text ();
			foreach (char letter in obj_text[level_number-1].ToCharArray())
			{
				if(levelsDialogue.activeInHierarchy)
				mission [5].text += letter;
				yield return 0;
				yield return new WaitForSeconds (letterPause);
			}
			break;
		}
	}

	void disable_text()
	{   
		foreach (Text item in mission) {
			// Compares by reference, so only the Text object at level_number - 1 stays enabled.
			if (item != mission [level_number - 1]) {
				item.enabled = false;
			}
		}
	}

	/// <summary>
	/// StopCoroutine with a string only stops coroutines started with the same string, which is why
	/// both calls use "print_text"; this cancels the previous typing. The price text appears only
	/// for the level numbered level_played + 1. Levels 1 and 2 cost 10000, and levels 3 to 6 cost
	/// 20000 to 50000. plane_images changes only in case 1.
	/// </summary>
	void level_selection_pannel()
	{
		StopCoroutine ("print_text");
		StartCoroutine ("print_text");
		switch (level_number) {
			case 1 :
				plane_images[0].SetActive (true);
				plane_images[1].SetActive (false);
				plane_images[2].SetActive (false);
			if(level_played==0)
			{
				missions_Text.text = "Level Price : 10000";
			}
			else {
				missions_Text.text = string.Empty;
			}
			break;
			case 2 :
			
			if(level_played==1)
			{
				missions_Text.text = "Level Price : 10000";
			}
			else {
				missions_Text.text = string.Empty;
			}
			break;
			case 3 :
			if(level_played==2)
			{
				missions_Text.text = "Level Price : 20000";
			}
			else {
				missions_Text.text = string.Empty;
			}
			break;
				
			case 4 :
			if(level_played==3)
			{
				missions_Text.text = "Level Price : 30000";
			}
			else {
				missions_Text.text = string.Empty;
			}
			break;
			case 5 :
			if(level_played==4)
			{
				missions_Text.text = "Level Price : 40000";
			}
			else {
				missions_Text.text = string.Empty;
			}
			break;
			case 6 :
			if(level_played==5)
			{
				missions_Text.text = "Level Price : 50000";
			}
			else {
				missions_Text.text = string.Empty;
			}
			break;
		}
	}

	/// <summary>
	/// For the level numbered level_played + 1, this requires "health_Index" to be at least the
	/// price shown in level_selection_pannel; otherwise it opens ad_life_dialogue. Any other level
	/// loads directly. A load shows loading, hides the interstitial at 1.9 s, and calls levelN at 2
	/// s. "fbbannerdestroye" is saved as 1 in every branch.
	/// </summary>
	public void load_level()
	{
		switch (level_number) {
		case 1 :
			if (level_played == 0) {
				if (PlayerPrefs.GetInt ("health_Index") >= 10000) {
					activate_loading ();
					Invoke ("HideAdmobInterstitial", 1.9f);
					Invoke ("level1", 2f);

				} else {
					ad_life_dialogue.SetActive (true);
				}
			} else {
				activate_loading ();
				Invoke ("HideAdmobInterstitial", 1.9f);
				Invoke ("level1", 2f);
			}
			break;
		case 2 :
			if (level_played == 1) {
				if (PlayerPrefs.GetInt ("health_Index") >= 10000) {
					activate_loading ();
					Invoke ("HideAdmobInterstitial", 1.9f);
					Invoke ("level2", 2f);
				} else {
					ad_life_dialogue.SetActive (true);
				}
			} else {
				activate_loading ();
				Invoke ("HideAdmobInterstitial", 1.9f);
				Invoke ("level2", 2f);
			}
			break;
		case 3 :
			if (level_played == 2) {
				if (PlayerPrefs.GetInt ("health_Index") >= 20000) {
					activate_loading ();
					Invoke ("HideAdmobInterstitial", 1.9f);
					Invoke ("level3", 2f);
				} else {
					ad_life_dialogue.SetActive (true);
				}
			} else {
				activate_loading ();
				Invoke ("HideAdmobInterstitial", 1.9f);
				Invoke ("level3", 2f);
			}
			break;

		case 4 :
			if (level_played == 3) {
				if (PlayerPrefs.GetInt ("health_Index") >= 30000) {
					activate_loading ();
					Invoke ("HideAdmobInterstitial", 1.9f);
					Invoke ("level4", 2f);
				} else {
					ad_life_dialogue.SetActive (true);
				}
			} else {
				activate_loading ();
				Invoke ("HideAdmobInterstitial", 1.9f);
				Invoke ("level4", 2f);
			}
			break;
		case 5 :
			if (level_played == 4) {
				if (PlayerPrefs.GetInt ("health_Index") >= 40000) {
					activate_loading ();
					Invoke ("HideAdmobInterstitial", 1.9f);
					Invoke ("level5", 2f);
				} else {
					ad_life_dialogue.SetActive (true);
				}
			} else {
				activate_loading ();

				Invoke ("HideAdmobInterstitial", 1.9f);
				Invoke ("level5", 2f);
			}
			break;
		case 6 :
			if (level_played == 5) {
				if (PlayerPrefs.GetInt ("health_Index") >= 50000) {
					activate_loading ();
					Invoke ("HideAdmobInterstitial", 1.9f);
					Invoke ("level6", 2f);
				} else {
					ad_life_dialogue.SetActive (true);
				}
			} else {
				activate_loading ();
				Invoke ("HideAdmobInterstitial", 1.9f);
				Invoke ("level6", 2f);
			}
			break;
		}
		PlayerPrefs.SetInt("fbbannerdestroye",1);
		PlayerPrefs.Save();
		click_sound ();
	}

	void HideAdmobInterstitial()
	{
		if (PlayerPrefs.GetString ("AdStatus")=="true") {
			try
			{
				AdsManager.Instance.HideAdmobInterstitial ();
			}
			catch (Exception e) {
				Debug.LogException (e, this);
			}
		}
	}

    /// <summary>
    /// Counts level loads. On the third load, an interstitial is shown after 0.1 s and the counter
    /// goes back to 0; for example, loads 1 and 2 show no ad and load 3 does.
    /// </summary>
    void activate_loading()
    {
        loading.SetActive(true);
		LevelSelectionAdCounter++;

		if (LevelSelectionAdCounter > 2) {
			Invoke("showAdmobInterstitial",0.1f);
			LevelSelectionAdCounter = 0;
		}
    }
	void activate_temploading()
	{
		temploading.SetActive (true);
	}

	void deactivate_temploading()
	{
		temploading.SetActive (false);
	}

	public void level1() 
	{
		
		try
		{
			GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (2);

		}
		catch (Exception e) {
			Debug.LogException (e, this);
		}

	}


	public void level2() 
	{
		
		try
		{
			GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (3);

		}
		catch (Exception e) {
			Debug.LogException (e, this);
		}
	}

	public void level3()
	{
		
		try
		{
			GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (4);

		}
		catch (Exception e) {
			Debug.LogException (e, this);
		}
	}

	public void level4() 
	{
		
		try
		{
			GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (5);

		}
		catch (Exception e) {
			Debug.LogException (e, this);
		}
	}

	public void level5() 
	{
		
		try
		{
			GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (6);

		}
		catch (Exception e) {
			Debug.LogException (e, this);
		}
	}


	public void level6() 
	{
		
		try
		{
			GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (7);

		}
		catch (Exception e) {
			Debug.LogException (e, this);
		}
	}

	/// <summary>
	/// Sets the static is_videoForlevel flag before asking for a rewarded ad. close_videoPanel and
	/// Start clear it.
	/// </summary>
	public void watch_video()
	{
        is_videoForlevel = true;
		try
		{
			AdsManager.Instance.showRewardedUnity ();
		}
		catch (Exception e) {
			Debug.LogException (e, this);
		}
	}
	public void close_videoPanel()
	{
        is_videoForlevel = false;
		video_panel.SetActive (false);
	}
	/// <summary>
	/// A missing or failing PlaySound is only logged, so UI handlers keep running after this call.
	/// </summary>
	void click_sound()
	{
		try
		{
			PlaySound.instance.PlayButtonSound ();
		}
		catch (Exception e) {
			Debug.LogException (e, this);
		}
	}
}
