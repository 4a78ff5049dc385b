/*
 * Handles purchase requests: each public method asks AppStore for one product and, only when the
 * purchase succeeds, writes PlayerPrefs, setting RemoveAds to 1 or adding coins.
 */
using UnityEngine;

public class AdsCallingManager : MonoBehaviour
{
    public void Purchase_RemoveAds()
    {
        if (AppStore.Buy("remove_ads"))
        {
            PlayerPrefs.SetInt("RemoveAds", 1);
        }
    }

    public void Purchase_200Coins()
    {
        BuyCoins(200);
    }

    public void Purchase_500Coins()
    {
        BuyCoins(500);
    }

    public void Purchase_1000Coins()
    {
        BuyCoins(1000);
    }

    public void Purchase_2000Coins()
    {
        BuyCoins(2000);
    }

    public void Purchase_5000Coins()
    {
        BuyCoins(5000);
    }

    void BuyCoins(int amount)
    {
        if (AppStore.Buy("coins_" + amount))
        {
            // An unset balance reads 0; for example, 700 stored plus a 500 pack gives 1200.
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + amount);
        }
    }
}
