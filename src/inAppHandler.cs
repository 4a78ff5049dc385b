/*
 * Runs the menu and store screens. Start finds the ad, Chartboost and jsonParsing objects, posts
 * saved coins to a leaderboard when signed in, shows the menu, and hides the remove-ads button if
 * it was already bought. The buttons swap panels, open store pages or forward purchases to
 * AdsCallingManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class inAppHandler : MonoBehaviour {

    public GameObject menu;
    public GameObject inapp;
    public Text coinst;

    AdsCallingManager admanger;
    public GameObject addbutton;
    public ChartboostManager cb;

    public jsonParsing jb;
    public GameObject back;

    void Start() {
        admanger = FindObjectOfType<AdsCallingManager>();
        cb = FindObjectOfType<ChartboostManager>();
        jb = FindObjectOfType<jsonParsing>();
        if (Social.localUser.authenticated)
        {
            PlayGamesScript.AddScoreToLeaderboard("LEADERBOARD_ID", PlayerPrefs.GetInt("Coins", 0));
        }


        menu.SetActive(true);
        inapp.SetActive(false);

        // GetInt returns 0 for a missing key, so the button stays visible until RemoveAds is saved
        // as 1.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            addbutton.gameObject.SetActive(false);
        }

        jb.showIcons();
    }
    public void TurnoffJson()
    {
        jb.HideIcons(); 
    }

    public void ShowCb()
    {
        cb.showchartBoost();
    }
    
    public void inAppfun() {
        
        menu.SetActive(false);
        inapp.SetActive(true);
    }
    public void backtomenu()
    {
      
        // Returning to the menu also shows a Chartboost ad before the panels swap back.
        cb.showchartBoost();
        menu.SetActive(true);
        inapp.SetActive(false);
    }

    #region InAppPurchase New Implementation

    public void removeadd()
    {

        admanger.Purchase_RemoveAds();

        // The button hides here only if RemoveAds is already 1 when the purchase call returns.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            addbutton.gameObject.SetActive(false);
        }

    }


    public void ShowRateUs()
    {
         Application.OpenURL("market://details?id=com.examplestudio.last.stand.hopeless.zombie.sniper.shooting.game");
    }


    public void ShowMoreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void Add_200_Coins()
    {
        admanger.Purchase_200Coins();
    }

    public void Add_500_Coins()
    {
        admanger.Purchase_500Coins();
    }

    public void Add_1000_Coins()
    {
        admanger.Purchase_1000Coins();
    }

    public void Add_2000_Coins()
    {
        admanger.Purchase_2000Coins();
    }

    public void Add_5000_Coins()
    {
        admanger.Purchase_5000Coins();
    }

    #endregion
}
