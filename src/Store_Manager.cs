/*
 * Runs the plane store and shared wallet: it keeps cash, health and plane ownership in
 * PlayerPrefs, shows them on menu, store and level labels, and starts ad and in-app purchases
 * through AdsManager and IAPManager. Awake seeds missing keys and loads ownership and cash, and
 * Start then builds the first screen and schedules a health bonus that runs once a minute. The
 * static plane_number is the single cursor for the shown plane: the click, arrow and back handlers
 * set it, and plane_selection uses it to show that model, its price or owned state, and its stat
 * bars. Update reads cash back from PlayerPrefs each frame, so writes made elsewhere also reach
 * the labels.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Store_Manager : MonoBehaviour {

	//*****************Planes******************** 
    public GameObject[] players;
    /// <summary>
    /// Index into players of the plane on screen, from 0 to players.Length - 1. It is static, so
    /// other scripts can read the choice without a reference to this instance.
    /// </summary>
    public static int plane_number;

	//******************Slider and percentage Text*******************
    public GameObject[] Accessories_slider;
    /// <summary>
    /// Text labels that pair index for index with Accessories_slider; each pair shows one of four
    /// stats.
    /// </summary>
    public GameObject[] Accessories_percent;

	//******************Slider and percentage Text in level*******************
	public GameObject[] level_Accessories_percent;

	//****************Level*********************
	public GameObject level;
	public GameObject ad_life_dialogue;
	public GameObject store_dialogue;

	//*****************Level Selection******************
	public GameObject select_to_level;

	//*************Prices******************
    public Text plane_Price;
    /// <summary>
    /// Price for each plane index. Entry 0 is shown but never charged, because plane 0 always
    /// counts as owned.
    /// </summary>
    public int[] prices_Val;
    public GameObject owned;
    public GameObject price_container;

	//*************Cash*************
    public Text []  cash_Menu;
    /// <summary>
    /// Working copy of the "p_Cash" key. Update reloads it each frame, so the stored key is what
    /// counts.
    /// </summary>
    int cash;	

    //*************Alert Dialogue*********************
    public GameObject alert_cash;
    public GameObject cash_not_enough;

	/// <summary>
	/// Coin and health bundle sizes. They are static so code outside this instance can read them;
	/// the health reward methods below pass the health values to Update_Life.
	/// </summary>
	public static int CoinBundle1_amount = 30000;
	public static int CoinBundle2_amount = 80000;
	public static int CoinBundle3_amount = 200000;
	
	public static int healthBundle1_amount = 40000;
	public static int healthBundle2_amount = 100000;

	public static int fuel_amount = 11;

	//health texts
	public Text life_cash_menu;
	public Text life_cash_Store;
	public Text life_cash_Levels;
		
		
	public GameObject inapp_cash_dialogue;

	/// <summary>
	/// Last Store_Manager to run Awake; it is set there, so it is null until then.
	/// </summary>
	public static Store_Manager instance;

	/// <summary>
	/// Ownership flags by plane index, 1 meaning owned. Slots 1 to 6 are loaded from keys "plane_1"
	/// to "plane_6"; slot 0 stays 0 because plane 0 is treated as owned without a flag.
	/// </summary>
	private int[] owned_Plane = new int[7]; 

	//Health and timer variables
	private int health_val = 30000;

	//******For Arrow********
	public GameObject next;
    public GameObject previous;

	//timer
	
	static DateTime thisTime;
	/// <summary>
	/// Time the health bonus was last granted. It is static, so every instance shares it, and it is
	/// written back to "lastTime" with each grant.
	/// </summary>
	static DateTime lastTime;
	static TimeSpan diffTime;

	public bool buy_All_plane;

	/// <summary>
	/// Tells which reward the next rewarded ad is for: the coin ad button sets it to true, the
	/// health ad button and Update_Cash set it to false.
	/// </summary>
	public static bool coin_reward;

	void Awake () 
	{
		// Set first so that other scripts reaching Store_Manager.instance during their own Awake
		// or Start find this object.
		instance = this;

		// The static cursor outlives scene loads, so it is reset here and each store opens on
		// plane 0.
		plane_number = 0;

		// Inspector switch that marks planes 1 to 4 as owned in PlayerPrefs before ownership is
		// loaded; planes 5 and 6 are not touched.
		if ( buy_All_plane ) 
		{
			PlayerPrefs.SetInt ("plane_1", 1);
			PlayerPrefs.SetInt ("plane_2", 1);
			PlayerPrefs.SetInt ("plane_3", 1);
			PlayerPrefs.SetInt ("plane_4", 1);
		}

		//Load Owned Planes
		owned_Plane[1] = PlayerPrefs.GetInt("plane_1");
		owned_Plane [2] = PlayerPrefs.GetInt ("plane_2");
		owned_Plane [3] = PlayerPrefs.GetInt ("plane_3");
		owned_Plane [4] = PlayerPrefs.GetInt ("plane_4");
		owned_Plane [5] = PlayerPrefs.GetInt ("plane_5");
		owned_Plane [6] = PlayerPrefs.GetInt ("plane_6");

		//Save Health
		if(!PlayerPrefs.HasKey("health_Index"))
		{
			// Seeds 30000 health on first run only; existing players keep their stored value.
			PlayerPrefs.SetInt("health_Index", health_val);
		}
		if(!PlayerPrefs.HasKey("p_Cash"))
        {
            // First-run cash is 50000.
            PlayerPrefs.SetInt("p_Cash", 50000);
        }

		//*******Health and timer*********
		if(PlayerPrefs.HasKey("health_Index"))
		{
			health_val = PlayerPrefs.GetInt("health_Index");
		}
		// On first run the bonus clock starts now. The value is saved as text and parsed back, so
		// it goes through the same culture format Start uses when it reads it.
		if(!PlayerPrefs.HasKey("lastTime"))
		{
			thisTime = DateTime.Now;
			PlayerPrefs.SetString("lastTime", thisTime.ToString());
			lastTime = Convert.ToDateTime(PlayerPrefs.GetString("lastTime"));
		}
        if (!PlayerPrefs.HasKey("isLevelSelectionEnable"))
        {
            // Clears the level-selection request flag on first run so that Update does not open
            // the level dialogue right away.
            PlayerPrefs.SetInt("isLevelSelectionEnable", 0);
            PlayerPrefs.Save();
        }
        cash = PlayerPrefs.GetInt("p_Cash");
    }

	/// <summary>
	/// Grants 10000 health for each full 6 minutes since lastTime, at least 1 and at most 3 steps,
	/// and restarts the clock at each grant. Start runs it every 60 seconds. Example: 15 minutes
	/// gives (15 - 15 % 6) / 6 = 2 steps and 20000 health; 45 minutes gives 7 steps, clamped to 3,
	/// for 30000; 59 seconds rounds to 1 minute, giving 0 steps and no grant.
	/// </summary>
	void  calculate_Time_for_bonus ()
	{
		thisTime = System.DateTime.Now;
		diffTime = (thisTime - lastTime);

		double totalMinutes = diffTime.TotalHours;
		// TotalHours times 60 gives the elapsed time in minutes, rounded to a whole number so the
		// modulo below works on integers.
		totalMinutes = Math.Round(totalMinutes*60);

		// Subtracting the remainder before dividing keeps only whole 6-minute steps.
		double steps = ((totalMinutes - (totalMinutes % 6)) / 6);

		if ((steps % 1 == 0) && steps != 0)
		{
			// The clock moves to now, not by the steps counted, so leftover minutes are dropped:
			// 15 minutes grants 2 steps and the 3 left over are lost.
			lastTime = thisTime;
			PlayerPrefs.SetString ("lastTime", lastTime.ToString ());

			int val = Convert.ToInt32 (steps);
			
			val = Mathf.Clamp (val, 1, 3);

			if ( val <= 1 )
			{
				val = 1 ;
			}

			Update_Life (10000*val);
		}
	}

	// ************************ BroadCast Message for Cash *************************

	public void buy_Coins_From_View_add() 
	{
		click_sound ();
		coin_reward = true;
		try { AdsManager.Instance.showRewardedUnity (); }
		catch (Exception e) { Debug.LogException(e, this); }
	}

	/// <summary>
	/// Each coin bundle button plays the click sound and starts the matching IAPManager purchase;
	/// any exception is logged and not rethrown.
	/// </summary>
	public void buy_CoinBundle1 () 
	{
		click_sound ();
		try { IAPManager.Instace.buy_Coin1 (); }
		catch (Exception e) { Debug.LogException(e, this); }
	}

	public void buy_CoinBundle2 () 
	{
		click_sound ();
		try { IAPManager.Instace.buy_Coin2 (); }
		catch (Exception e) { Debug.LogException(e, this); }
	}

	public void buy_CoinBundle3 () 
	{
		click_sound ();
		try { IAPManager.Instace.buy_Coin3 (); }
		catch (Exception e) { Debug.LogException(e, this); }
	}

	/// <summary>
	/// Adds the amount to cash, saves it and closes the in-app cash dialogue. It also clears
	/// coin_reward, so a later ad counts as a health reward unless the coin button runs again. The
	/// labels update on the next Update, when cash is read back.
	/// </summary>
	public void Update_Cash (int pass_coins) 
	{
		coin_reward = false;
		cash = cash + pass_coins;
		PlayerPrefs.SetInt ("p_Cash", cash);
		inapp_cash_dialogue.SetActive (false);
	}

	// ***************** Broadcast Message for Health *************************
	void Update_Life (int bar_Number) 
	{
		//Update Health
		health_val = health_val + bar_Number;
		PlayerPrefs.SetInt ("health_Index", health_val);

		// Example: at 5000 health, adding -8000 gives -3000, which is saved and then shown as 0
		// with the dialogue open.
		if ( health_val > 0 ) 
		{	
			life_cash_menu.text = health_val + string.Empty;
			life_cash_Store.text = health_val + string.Empty;
			life_cash_Levels.text = health_val + string.Empty;
			
			if ( ad_life_dialogue.activeInHierarchy ) 
			{
				ad_life_dialogue.SetActive (false);
			}
		}	
		else 
		{
			health_val = 0;
			life_cash_menu.text = health_val + string.Empty;
			life_cash_Store.text = health_val + string.Empty;
			life_cash_Levels.text = health_val + string.Empty;
			
			if ( !ad_life_dialogue.activeInHierarchy ) 
			{
				ad_life_dialogue.SetActive (true);
				
			}
		}
	}

	//Buy Health From Inapp 
	public void buy_life_bundle1_inapp () 
	{
		click_sound ();
		try { IAPManager.Instace.buy_healthBundle1 (); 	}
		catch (Exception e) { Debug.LogException(e, this); }
	}

	public void buy_life_bundle2_inapp () 
	{
		click_sound ();
		try { IAPManager.Instace.buy_healthBundle2 (); 	}
		catch (Exception e) { Debug.LogException(e, this); }
	}

	//Reward Health
	public void reward_life_bundle1_inapp () 
	{
		Update_Life (Store_Manager.healthBundle1_amount);
		ad_life_dialogue.SetActive (false);
	}

	/// <summary>
	/// Grants healthBundle2_amount (100000) and closes the health dialogue.
	/// </summary>
	public void reward_life_bundle2_inapp () 
	{
		Update_Life (Store_Manager.healthBundle2_amount);
		ad_life_dialogue.SetActive (false);
	}


	//buy Health from ADS
	public void buy_life_From_View_add () 
	{
		click_sound ();
		coin_reward = false;
		
		try { AdsManager.Instance.showRewardedUnity (); }
		catch (Exception e) { Debug.LogException(e, this); }
	}

	//Buttons for Reward
	public void reward_life () 
	{
		Update_Life (10000);
		close_ad_life_dialogue ();
	}
	public void reward_life_Bundle1 () 
	{
		Update_Life (50000);
		close_ad_life_dialogue ();
	}
	public void reward_life_Bundle2 () 
	{
		Update_Life (100000);
		close_ad_life_dialogue ();
	}

	//close Ad Life Dialogue
	public void close_ad_life_dialogue () 
	{
		click_sound ();
		ad_life_dialogue.SetActive (false);
	}
	public void Show_ad_life_dialogue () 
	{
		click_sound ();
		ad_life_dialogue.SetActive (true);
	}

	//**************** Level Dialogue ***************
	public void select_level_dialogue() 
	{
        click_sound();
        store_dialogue.SetActive (false);
		level.SetActive (true);
		instance.active_plane_acessaries ();
		// Looked up by name on each call. If no such object exists, the broadcast below throws
		// inside its try block and the exception is only logged.
		var mainMenu = GameObject.Find ("Main_Menu");

		if (Game_Manager.isLevel_Continue == false) 
		{
			// DontRequireReceiver makes a missing handler silent instead of an error.
			try { mainMenu.transform.BroadcastMessage ("level1_Button", SendMessageOptions.DontRequireReceiver); }
			catch (Exception e) { Debug.LogException(e, this); }
		} 
		else 
		{
			try 
			{
				switch(Game_Manager.current_Level_unlocked) 
				{
				
					case 2:
						mainMenu.transform.BroadcastMessage ("level2_Button", SendMessageOptions.DontRequireReceiver); 			
						break;
					case 3:
						mainMenu.transform.BroadcastMessage ("level3_Button", SendMessageOptions.DontRequireReceiver); 
						break;
					case 4:
						mainMenu.transform.BroadcastMessage ("level4_Button", SendMessageOptions.DontRequireReceiver); 
						break;
					case 5:
						mainMenu.transform.BroadcastMessage ("level5_Button", SendMessageOptions.DontRequireReceiver); 						
						break;
					case 6:
						mainMenu.transform.BroadcastMessage ("level6_Button", SendMessageOptions.DontRequireReceiver); 
						break;
					case 7:
						break;
				}
			}
			catch(Exception e) 
			{ Debug.LogException(e, this); }
		}
		
	}

    // ******************* Start *********************
    void Start()
	{
        // "AdStatus" equal to "true" shows element 0 of each bundle pair and hides element 1; any
        // other value, including a missing key, does the reverse. inapp_cash applies the same rule
        // each time the dialogue opens.
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
            
            purchase_c_bundle2[0].SetActive(true);
            purchase_c_bundle2[1].SetActive(false);
            purchase_c_bundle3[0].SetActive(true);
            purchase_c_bundle3[1].SetActive(false);
        }
        else
        {
            purchase_c_bundle2[0].SetActive(false);
            purchase_c_bundle2[1].SetActive(true);
            purchase_c_bundle3[0].SetActive(false);
            purchase_c_bundle3[1].SetActive(true);
        }




        //Get the last Time Data
        if (PlayerPrefs.HasKey("lastTime"))
		{
			// Reads the bonus clock saved by Awake or by an earlier grant before the first bonus
			// check, which runs right away and then every 60 seconds for as long as this component
			// is enabled.
			lastTime = Convert.ToDateTime(PlayerPrefs.GetString("lastTime"));
		}
		InvokeRepeating ("calculate_Time_for_bonus", 0f, 60f);

		//Assign Health
		if ( health_val >= 10000 ) 
		{	
			life_cash_menu.text = health_val + string.Empty;
			life_cash_Store.text = health_val + string.Empty;
			life_cash_Levels.text = health_val + string.Empty;
			ad_life_dialogue.SetActive (false);
		}	
		else 
		{
			health_val = 0;
			life_cash_menu.text = health_val + string.Empty;
			life_cash_Store.text = health_val + string.Empty;
			life_cash_Levels.text = health_val + string.Empty;
			ad_life_dialogue.SetActive (true);
		}

        // Shows plane 0 (plane_number was reset in Awake) with its stats and price. The previous
        // arrow is hidden because there is nothing before it.
        plane_acessaries (plane_number);
        players[plane_number].SetActive(true);
        previous.SetActive(false);
        plane_prices(plane_number);
        //Display Cash
        cash_Menu[0].text = cash + string.Empty;
        cash_Menu[1].text = cash + string.Empty;
        cash_Menu[2].text = cash + string.Empty;
        alert_cash.SetActive(false);
    }
		
	/// <summary>
	/// Each frame: handles a pending level-selection request, refreshes the cash labels from
	/// PlayerPrefs, and hides an arrow at either end of the plane list.
	/// </summary>
	void Update () 
	{
        if(PlayerPrefs.GetInt("isLevelSelectionEnable")==1)
        {
            // The flag is cleared and saved before the dialogue opens, so a request set by other
            // code opens it once and not every frame.
            PlayerPrefs.SetInt("isLevelSelectionEnable", 0);
            PlayerPrefs.Save();
            select_level_dialogue();
        }

        cash = PlayerPrefs.GetInt ("p_Cash");
		// The labels are rewritten only when all three differ from the stored cash. Because every
		// write sets all three at once, they normally stay in step.
		if (cash_Menu [0].text != cash.ToString () && cash_Menu [1].text != cash.ToString () && cash_Menu [2].text != cash.ToString ()) 
		{
			cash_Menu [0].text = cash + string.Empty;
			cash_Menu [1].text = cash + string.Empty;
			cash_Menu [2].text = cash + string.Empty;
		}

        if ( players[0].activeInHierarchy )
        {
            previous.SetActive(false);
        }
        // Uses index 6 as the last plane, so players needs at least 7 entries.
        if ( players[6].activeInHierarchy )
        {
           next.SetActive(false);
        }
    }

	/// <summary>
	/// Public entry that fills the level dialogue stat labels for the current plane;
	/// select_level_dialogue calls it through instance.
	/// </summary>
	public void active_plane_acessaries() 
	{
		plane_acessaries_level (plane_number);
	}


	//***************For Buying Planes*******************
	public void buy_plane () 
	{
        click_sound();
		
		switch (plane_number) 
		{
        case 0:
			break;
        case 1:
            if (cash >= prices_Val[1])
            {
                cash = cash - prices_Val[1];
                PlayerPrefs.SetInt("p_Cash", cash);
                owned_Plane[1] = 1;
                PlayerPrefs.SetInt("plane_1", owned_Plane[1]);
                owned.SetActive(true);
                if (Menu_Manager.isPlay)
                {
                    select_to_level.SetActive(true);
                }
                price_container.SetActive(false);
            }
            else
            {
                // Failure shows the alert for half a second; disable_Alert hides it and puts the
                // default text back.
                alert_cash.SetActive(true);
                cash_not_enough.GetComponent<Text>().text = "Not Enough Cash !";
                Invoke("disable_Alert", 0.5f);
            }
            break;
        case 2:
            if (cash >= prices_Val[2])
            {
                cash = cash - prices_Val[2];
                PlayerPrefs.SetInt("p_Cash", cash);
                owned_Plane[2] = 1;
                PlayerPrefs.SetInt("plane_2", owned_Plane[2]);
                owned.SetActive(true);
                if (Menu_Manager.isPlay)
                {
                    select_to_level.SetActive(true);
                }
                price_container.SetActive(false);
            }
            else
            {
                alert_cash.SetActive(true);
                cash_not_enough.GetComponent<Text>().text = "Not Enough Cash !";
                Invoke("disable_Alert", 0.5f);
            }
            break;
        case 3:
            if (cash >= prices_Val[3])
            {
                cash = cash - prices_Val[3];
                PlayerPrefs.SetInt("p_Cash", cash);
                owned_Plane[3] = 1;
                PlayerPrefs.SetInt("plane_3", owned_Plane[3]);
                owned.SetActive(true);
                if (Menu_Manager.isPlay)
                {
                    select_to_level.SetActive(true);
                }
                price_container.SetActive(false);
            }
            else
            {
                alert_cash.SetActive(true);
                cash_not_enough.GetComponent<Text>().text = "Not Enough Cash !";
                Invoke("disable_Alert", 0.5f);
            }
            break;
        case 4:
            if (cash >= prices_Val[4])
            {
                cash = cash - prices_Val[4];
                PlayerPrefs.SetInt("p_Cash", cash);
                owned_Plane[4] = 1;
                PlayerPrefs.SetInt("plane_4", owned_Plane[4]);
                owned.SetActive(true);
                if (Menu_Manager.isPlay)
                {
                    select_to_level.SetActive(true);
                }
                price_container.SetActive(false);
            }
            else
            {
                alert_cash.SetActive(true);
                cash_not_enough.GetComponent<Text>().text = "Not Enough Cash !";
                Invoke("disable_Alert", 0.5f);
            }
            break;
        // Planes 5 and 6 are never sold here: with enough cash they show "Coming Soon...!",
        // otherwise the cash alert, and ownership does not change.
        case 5:
            if (cash >= prices_Val[5])
            {
                alert_cash.SetActive(true);
                cash_not_enough.GetComponent<Text>().text = "Coming Soon...!";
                Invoke("disable_Alert", 0.5f);
            }
            else
            {
                alert_cash.SetActive(true);
                cash_not_enough.GetComponent<Text>().text = "Not Enough Cash !";
                Invoke("disable_Alert", 0.5f);
            }
            break;
        case 6:
            if (cash >= prices_Val[6])
            {
                alert_cash.SetActive(true);
                cash_not_enough.GetComponent<Text>().text = "Coming Soon...!";
                Invoke("disable_Alert", 0.5f);
            }
            else
            {
                alert_cash.SetActive(true);
                // This branch sets no text, so the alert shows whatever text it last held, which
                // disable_Alert resets to "Not Enough Cash !".
                Invoke("disable_Alert", 0.5f);
            }
            break;
        }
	}

	/// <summary>
	/// Runs by name through Invoke after a purchase attempt. Restoring the text keeps a "Coming
	/// Soon...!" message from carrying over to the next alert.
	/// </summary>
	private void disable_Alert () { 
		alert_cash.SetActive (false); 
        cash_not_enough.GetComponent<Text>().text = "Not Enough Cash !";
    }
	
	//---------------------Plane Accessories-----------------------
	private void plane_acessaries (int p_number) 
	{
		switch (p_number) 
		{
			case 0:
				Accessories_slider[0].GetComponent<Slider>().value = 50f;
				Accessories_percent[0].GetComponent<Text>().text = "50 %";
				Accessories_slider[1].GetComponent<Slider>().value = 30f;
				Accessories_percent[1].GetComponent<Text>().text = "30 %";
				Accessories_slider[2].GetComponent<Slider>().value = 40f;
				Accessories_percent[2].GetComponent<Text>().text = "40 %";
				Accessories_slider[3].GetComponent<Slider>().value = 55f;
				Accessories_percent[3].GetComponent<Text>().text = "55 %";
				break;
			case 1:
				Accessories_slider[0].GetComponent<Slider>().value = 60f;
				Accessories_percent[0].GetComponent<Text>().text = "60 %";
				Accessories_slider[1].GetComponent<Slider>().value = 40f;
				Accessories_percent[1].GetComponent<Text>().text = "40 %";
				Accessories_slider[2].GetComponent<Slider>().value = 60f;
				Accessories_percent[2].GetComponent<Text>().text = "60 %";
				Accessories_slider[3].GetComponent<Slider>().value = 60f;
				Accessories_percent[3].GetComponent<Text>().text = "60 %";
				break;
			case 2:
				Accessories_slider[0].GetComponent<Slider>().value = 65f;
				Accessories_percent[0].GetComponent<Text>().text = "65 %";
				Accessories_slider[1].GetComponent<Slider>().value = 60f;
				Accessories_percent[1].GetComponent<Text>().text = "60 %";
				Accessories_slider[2].GetComponent<Slider>().value = 70f;
				Accessories_percent[2].GetComponent<Text>().text = "70 %";
				Accessories_slider[3].GetComponent<Slider>().value = 50f;
				Accessories_percent[3].GetComponent<Text>().text = "50 %";
				break;
			case 3:
				Accessories_slider[0].GetComponent<Slider>().value = 80f;
				Accessories_percent[0].GetComponent<Text>().text = "80 %";
				Accessories_slider[1].GetComponent<Slider>().value = 50f;
				Accessories_percent[1].GetComponent<Text>().text = "50 %";
				Accessories_slider[2].GetComponent<Slider>().value = 80f;
				Accessories_percent[2].GetComponent<Text>().text = "80 %";
				Accessories_slider[3].GetComponent<Slider>().value = 80f;
				Accessories_percent[3].GetComponent<Text>().text = "80 %";
				break;
			case 4:
				Accessories_slider[0].GetComponent<Slider>().value = 85f;
				Accessories_percent[0].GetComponent<Text>().text = "85 %";
				Accessories_slider[1].GetComponent<Slider>().value = 60f;
				Accessories_percent[1].GetComponent<Text>().text = "60 %";
				Accessories_slider[2].GetComponent<Slider>().value = 80f;
				Accessories_percent[2].GetComponent<Text>().text = "80 %";
				Accessories_slider[3].GetComponent<Slider>().value = 70f;
				Accessories_percent[3].GetComponent<Text>().text = "70 %";
				break;
			case 5:
				Accessories_slider[0].GetComponent<Slider>().value = 90f;
				Accessories_percent[0].GetComponent<Text>().text = "90 %";
				Accessories_slider[1].GetComponent<Slider>().value = 85f;
				Accessories_percent[1].GetComponent<Text>().text = "85 %";
				Accessories_slider[2].GetComponent<Slider>().value = 90f;
				Accessories_percent[2].GetComponent<Text>().text = "90 %";
                Accessories_slider[3].GetComponent<Slider>().value = 80f;
                Accessories_percent[3].GetComponent<Text>().text = "80 %";
				break;
			case 6:
				Accessories_slider[0].GetComponent<Slider>().value = 100f;
				Accessories_percent[0].GetComponent<Text>().text = "100 %";
				Accessories_slider[1].GetComponent<Slider>().value = 85f;
				Accessories_percent[1].GetComponent<Text>().text = "85 %";
				Accessories_slider[2].GetComponent<Slider>().value = 95f;
				Accessories_percent[2].GetComponent<Text>().text = "95 %";
				Accessories_slider[3].GetComponent<Slider>().value = 85f;
				Accessories_percent[3].GetComponent<Text>().text = "85 %";
				break;
		}
	}

    /// <summary>
    /// Public hook that redraws the price or owned state of the plane on screen, for example after
    /// ownership changes.
    /// </summary>
    public void plane_price_refresh()
    {
        plane_prices(plane_number);
    }

    //--------------Plane Prices Setup---------------
    void plane_prices (int p_number) 
	{
        switch (p_number) 
		{
        case 0:
            plane_Price.text = prices_Val [0] + string.Empty;
			owned.SetActive (true);
			if (Menu_Manager.isPlay) 
			{
				select_to_level.SetActive(true);
			}
			else 
			{
				select_to_level.SetActive(false);
			}
            price_container.SetActive(false);
            break;
        case 1:
            if (owned_Plane[1] == 0)
            {
                plane_Price.text = prices_Val [1] + string.Empty;
                owned.SetActive(false);
                select_to_level.SetActive(false);
                price_container.SetActive(true);
            } 
			else 
			{
                owned.SetActive(true);
                if (Menu_Manager.isPlay)
                {
                    select_to_level.SetActive(true);
                }
                else
                {
                    select_to_level.SetActive(false);
                }
                price_container.SetActive(false);
            }
            break;
        case 2:
            if (owned_Plane[2] == 0)
            {
                plane_Price.text = prices_Val [2] + string.Empty;
                owned.SetActive (false);
				select_to_level.SetActive (false);
				price_container.SetActive (true);	
            } 
			else 
			{
				owned.SetActive (true);
				price_container.SetActive (false);
				if (Menu_Manager.isPlay) 
				{
					select_to_level.SetActive (true);
				} 
				else 
				{
					select_to_level.SetActive (false);
				}
			}
            break;
        case 3:
            if (owned_Plane[3] == 0)
            {
                plane_Price.text = prices_Val [3] + string.Empty;
                owned.SetActive (false);
				select_to_level.SetActive (false);
				price_container.SetActive (true);
            }
			else 
			{
                owned.SetActive(true);
				price_container.SetActive (false);
				if (Menu_Manager.isPlay) 
				{
					select_to_level.SetActive (true);
				} 
				else 
				{
					select_to_level.SetActive (false);
				}
            }
            break;
        case 4:
            if (owned_Plane[4] == 0)
            {
                plane_Price.text = prices_Val [4] + string.Empty;
                owned.SetActive (false);
				select_to_level.SetActive (false);
				price_container.SetActive (true);
            } 
			else 
			{
                owned.SetActive(true);
				price_container.SetActive (false);
				if (Menu_Manager.isPlay) 
				{
					select_to_level.SetActive (true);
				} 
				else 
				{
					select_to_level.SetActive (false);
				}
            }
            break;
        case 5:
            if (owned_Plane[5] == 0)
            {
                plane_Price.text = prices_Val [5] + string.Empty;
                owned.SetActive (false);
				select_to_level.SetActive (false);
				price_container.SetActive (true);
            } 
			else 
			{
                owned.SetActive (true);
				price_container.SetActive (false);
				if (Menu_Manager.isPlay) 
				{
					select_to_level.SetActive (true);
				} 
				else 
				{
					select_to_level.SetActive (false);
				}
            }
            break;
        case 6:
            if (owned_Plane [6] == 0)
            {
                plane_Price.text = prices_Val [6] + string.Empty;
                owned.SetActive (false);
				select_to_level.SetActive (false);
				price_container.SetActive (true);
            } 
			else 
			{
                owned.SetActive (true);
				price_container.SetActive (false);
				if (Menu_Manager.isPlay) 
				{
					select_to_level.SetActive (true);
				} 
				else 
				{
					select_to_level.SetActive (false);
				}
            }
            break;
        }
	}

	//***************Enable Prevoius Player*******************
	public void  enable_plane_OnBack() {

        switch (plane_number)
        {
            case 1:
                if (owned_Plane[1] == 1)
                {
                    players[1].SetActive(true);
                    deactive_players(1);
                }
                else
                {
                    deactive_players(0);
                    players[0].SetActive(true);
                    plane_number = 0;
                }
                break;
            case 2:
                if (owned_Plane[2] == 1)
                {
                    players[2].SetActive(true);
                    deactive_players(2);
                }
                else
                {
                    deactive_players(0);
                    players[0].SetActive(true);
                    plane_number = 0;
                }
                break;
            case 3:
                if (owned_Plane[3] == 1)
                {
                    players[3].SetActive(true);
                    deactive_players(3);
                }
                else
                {
                    deactive_players(0);
                    players[0].SetActive(true);
                    plane_number = 0;
                }
                break;
            case 4:
                if (owned_Plane[4] == 1)
                {
                    players[4].SetActive(true);
                    deactive_players(4);
                }
                else
                {
                    deactive_players(0);
                    players[0].SetActive(true);
                    plane_number = 0;
                }
                break;
            case 5:
                if (owned_Plane[5] == 1)
                {
                    players[5].SetActive(true);
                    deactive_players(5);
                }
                else
                {
                    deactive_players(0);
                    players[0].SetActive(true);
                    plane_number = 0;
                }
                break;
            case 6:
                if (owned_Plane[6] == 1)
                {
                    players[6].SetActive(true);
                    deactive_players(6);
                }
                else
                {
                    deactive_players(0);
                    players[0].SetActive(true);
                    plane_number = 0;
                }
                break;
        }
        // The plane kept on screen gets its own price and stats, and the next arrow unless it is
        // the last one.
        plane_selection();
        // With 7 planes the next arrow shows for cursors 0 to 5 and hides at 6.
        next.SetActive(plane_number < players.Length - 1);
	}

    //***************Plane Selection*******************
    private void plane_selection () 
	{
        switch (plane_number) 
		{
			case 0:
				players[0].SetActive (true);
				plane_prices(0);
                plane_acessaries(0);
                deactive_players(0);
                break;
			case 1:
				players[1].SetActive (true);
				plane_prices(1);
				plane_acessaries(1);
                deactive_players(1);
                break;
			case 2:
				players[2].SetActive (true);
				plane_prices(2);
				plane_acessaries(2);
                deactive_players(2);
                break;
			case 3:
				players[3].SetActive (true);
				plane_prices(3);
				plane_acessaries(3);
                deactive_players(3);
                break;
			case 4:
				players[4].SetActive (true);
				plane_prices(4);
				plane_acessaries(4);
                deactive_players(4);
                break;
			case 5:
				players[5].SetActive (true);
				plane_prices(5);
				plane_acessaries(5);
                deactive_players(5);
                break;
			case 6:
				players[6].SetActive (true);
				plane_prices(6);
				plane_acessaries(6);
                deactive_players(6);
                break;
       	}
	}

    //----------------Deactive all Character Except-------------
    void deactive_players(int except_p_number)
	{
        foreach (GameObject item in players)
        {
            if (item != players[except_p_number])
            {
                item.SetActive(false);
            }
        }
    }

    //---------Character Selection---------
    public void plane0_click () 
	{
		click_sound ();
		plane_number = 0;
		plane_selection (); 
	}
	public void plane1_click () 
	{
		click_sound ();
		plane_number = 1;
		plane_selection ();
	}
	public void plane2_click () 
	{
		click_sound ();
		plane_number = 2;
		plane_selection ();
	}
	public void plane3_click () 
	{
		click_sound ();
		plane_number = 3;
		plane_selection ();
	}
	public void plane4_click () 
	{
		click_sound ();
		plane_number = 4;
		plane_selection ();
	}
	public void plane5_click () 
	{
		click_sound ();
		plane_number = 5;
		plane_selection ();
	}
	public void plane6_click () 
	{
		click_sound ();
		plane_number = 6;
		plane_selection ();
	}

	/// <summary>
	/// Two-element pairs switched by the "AdStatus" check in Start and inapp_cash; index 0 is shown
	/// when the status is "true".
	/// </summary>
	public GameObject[] purchase_c_bundle2;

	public GameObject[] purchase_c_bundle3;

	//----------------Inapp Dialogue----------------
	public void inapp_cash () 
	{
        click_sound();

        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
            purchase_c_bundle2[0].SetActive(true);
            purchase_c_bundle2[1].SetActive(false);
            purchase_c_bundle3[0].SetActive(true);
            purchase_c_bundle3[1].SetActive(false);
        }
        else
        {
            purchase_c_bundle2[0].SetActive(false);
            purchase_c_bundle2[1].SetActive(true);
            purchase_c_bundle3[0].SetActive(false);
            purchase_c_bundle3[1].SetActive(true);
        }
        inapp_cash_dialogue.SetActive(true);
	}

	//---------Close----------
	public void close_inapp_dialogue () 
	{
        click_sound();
        inapp_cash_dialogue.SetActive(false);
    }

	public void close_Purchase_life_dialogue () 
	{
        click_sound();
        ad_life_dialogue.SetActive(false);
    }

    //Plane Accessories Bars on Level Dialogue
    private void plane_acessaries_level (int p_number) 
	{
		switch (p_number) 
		{
			case 0:
				level_Accessories_percent[0].GetComponent<Text>().text = "50 %";
				level_Accessories_percent[1].GetComponent<Text>().text = "30 %";
				level_Accessories_percent[2].GetComponent<Text>().text = "40 %";
				level_Accessories_percent[3].GetComponent<Text>().text = "55 %";
				break;
			case 1:
				level_Accessories_percent[0].GetComponent<Text>().text = "60 %";
				level_Accessories_percent[1].GetComponent<Text>().text = "40 %";
				level_Accessories_percent[2].GetComponent<Text>().text = "60 %";
				level_Accessories_percent[3].GetComponent<Text>().text = "60 %";
				break;
			case 2:
				level_Accessories_percent[0].GetComponent<Text>().text = "65 %";
				level_Accessories_percent[1].GetComponent<Text>().text = "60 %";
				level_Accessories_percent[2].GetComponent<Text>().text = "70 %";
				level_Accessories_percent[3].GetComponent<Text>().text = "50 %";
				break;
			case 3:
				level_Accessories_percent[0].GetComponent<Text>().text = "80 %";
				level_Accessories_percent[1].GetComponent<Text>().text = "50 %";
				level_Accessories_percent[2].GetComponent<Text>().text = "80 %";
				level_Accessories_percent[3].GetComponent<Text>().text = "80 %";
				break;
			case 4:
				level_Accessories_percent[0].GetComponent<Text>().text = "85 %";
				level_Accessories_percent[1].GetComponent<Text>().text = "60 %";
				level_Accessories_percent[2].GetComponent<Text>().text = "80 %";
				level_Accessories_percent[3].GetComponent<Text>().text = "70 %";
				break;
			case 5:
				level_Accessories_percent[0].GetComponent<Text>().text = "90 %";
				level_Accessories_percent[1].GetComponent<Text>().text = "85 %";
				level_Accessories_percent[2].GetComponent<Text>().text = "90 %";
                level_Accessories_percent[3].GetComponent<Text>().text = "80 %";
				break;
			case 6:
				level_Accessories_percent[0].GetComponent<Text>().text = "100 %";
				level_Accessories_percent[1].GetComponent<Text>().text = "85 %";
				level_Accessories_percent[2].GetComponent<Text>().text = "95 %";
				level_Accessories_percent[3].GetComponent<Text>().text = "85 %";
				break;
		}
	}

    //-------For Arrows----
    public void Next_player () 
	{
        players[plane_number].SetActive(false);
        if (plane_number >= (players.Length - 2))
        {
            next.SetActive(false);
            previous.SetActive(true);
        }
        else
        {
            next.SetActive(true);
            previous.SetActive(true);
        }
        plane_number = plane_number + 1;
        players[plane_number].SetActive(true);
        plane_selection();
        click_sound();
    }

    /// <summary>
    /// Moves one plane back; from cursor 1 the previous arrow is hidden because the step lands on
    /// plane 0. Like Next_player, it relies on the arrow being hidden at the end, since the cursor
    /// is not bounded here.
    /// </summary>
    public void Previous_player () 
	{
        players[plane_number].SetActive(false);
        if (plane_number > 1 )
        {
            previous.SetActive(true);
            next.SetActive(true);
        }
        else
        {
            previous.SetActive(false);
            next.SetActive(true);
        }
        plane_number -= 1;
        players[plane_number].SetActive(true);
        plane_selection();
        click_sound();
    }

    //-------------Sound Effect---------------
    void click_sound () { PlaySound.instance.PlayButtonSound(); }
		
}
