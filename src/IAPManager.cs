using UnityEngine;

/// <summary>
/// Buys the game's bundles through the app store's billing and hands each paid one to the scene
/// that sold it; an unpaid purchase grants nothing.
/// </summary>
public class IAPManager
{
    static IAPManager instace;

    /// <summary>
    /// Made on first use and kept for the whole run, across scenes.
    /// </summary>
    public static IAPManager Instace
    {
        get
        {
            if (instace == null)
            {
                instace = new IAPManager();
            }
            return instace;
        }
    }

    public void buy_Coin1()
    {
        StoreBilling.Purchase("coin_bundle1", () => Store_Manager.instance.Update_Cash(Store_Manager.CoinBundle1_amount));
    }

    // Bundles 2 and 3 are first sold with the ads taken away (the variant shown while "AdStatus"
    // is "true"), so buying either turns the ads off.
    public void buy_Coin2()
    {
        StoreBilling.Purchase("coin_bundle2", () =>
        {
            Store_Manager.instance.Update_Cash(Store_Manager.CoinBundle2_amount);
            PlayerPrefs.SetString("AdStatus", "false");
        });
    }

    public void buy_Coin3()
    {
        StoreBilling.Purchase("coin_bundle3", () =>
        {
            Store_Manager.instance.Update_Cash(Store_Manager.CoinBundle3_amount);
            PlayerPrefs.SetString("AdStatus", "false");
        });
    }

    public void buy_healthBundle1()
    {
        StoreBilling.Purchase("health_bundle1", () =>
        {
            if (Game_Manager.instance != null)
            {
                Game_Manager.instance.inap_player_Health_granted();
            }
            else
            {
                Store_Manager.instance.reward_life_bundle1_inapp();
            }
        });
    }

    public void buy_healthBundle2()
    {
        StoreBilling.Purchase("health_bundle2", () =>
        {
            if (Game_Manager.instance != null)
            {
                Game_Manager.instance.inap_player_Health_granted2();
            }
            else
            {
                Store_Manager.instance.reward_life_bundle2_inapp();
            }
        });
    }

    public void buy_fuel()
    {
        StoreBilling.Purchase("fuel", () => Game_Manager.instance.bonus_fuel_granted(Store_Manager.fuel_amount));
    }
}
