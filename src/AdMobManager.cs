using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Persistent singleton that shows interstitials when asked, then blocks further ads for
/// intervalTime seconds.
/// </summary>
public class AdMobManager : MonoBehaviour
{    
     public static AdMobManager instance = null;     //STATIC instance of AdMobManager which allows it to be accessed by any other script.

    private float intervalTime = 30.00f;
    private bool adTime = true;
    public InterstitialAd interstitial;
    public AdRequest adrequest;
    public string adUnitId;

    public CommandControl commandControlscriptAd;
    public string[] inputForAd;
    public bool AdIsON = false;
    public GameObject loadingPanel;

    private float deltaIntervalTime;
    public bool adSeen;
    private bool adFailed;
    
	void Awake ()
    {
        Debug.Log("AdMobManager, start()");
        // A second copy destroys itself, so only the first instance survives scene loads.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
        
        RequestInterstitial();
    }

    void AdInterval(float intervalTime)
    {
        Debug.Log("AdMobManager,AdInterval()");
        intervalTime -= Time.deltaTime;
        
    }
    
    void Update()
    {
        // A failed load drops the request and hides the panel here, on the main thread; the failed
        // interstitial counts as seen, so the next ad asked for requests a new one.
        if (adFailed)
        {
            adFailed = false;
            AdIsON = false;
            adSeen = true;
            LoadingPanelOff();
        }

        // During the cooldown, requests that came in are dropped by resetting AdIsON each frame.
        if (adTime == false)
        {
            deltaIntervalTime -= Time.deltaTime;

            AdIsON = false; //kalau adtime false... maka tidak ada ad yg sedang tampil
            if (deltaIntervalTime < 0 )
            {
                adTime = true;
                Debug.Log("adTIme : " + adTime);
            }
        }

        if (interstitial != null && adTime == true && AdIsON == true)
        {
            // The loading panel stays up while a requested ad has not loaded yet, and Show is
            // retried every frame until it loads or its load fails.
            loadingPanel.SetActive(true);
            if (interstitial.IsLoaded())
            {
                
                interstitial.Show();    
                AdIsON = false;
                
                Invoke("LoadingPanelOff", 2f);
                adSeen = true;
                
                adTime = false;
                // The cooldown starts on show; with intervalTime 30 the next random ad can come 30
                // seconds later.
                deltaIntervalTime = intervalTime;
            }
        }
    }

    void LoadingPanelOff()
    {
        loadingPanel.SetActive(false); 
    }

    /// <summary>
    /// An ad fires when Random.Range(0, chanceAppear) returns 0, so chance 3 gives one in three.
    /// Any value of 0 or 1 always gives 0.
    /// </summary>
    public void PanggilRandomAd(int chanceAppear)//panggil di radiobutton atau yesbutton
    {
        Debug.Log("AdMobManager, PanggilRandomAd() : chanceapper" + chanceAppear);
        Debug.Log("AdMobManager, PanggilRandomAd()");
        if (adTime)
        {
            int randomAd = Random.Range(0, chanceAppear);//atur chanceappear

            Debug.Log("randomAd : " + randomAd);
            if (randomAd == 0)//JADI IKLAN KELUAR JIKA randomAd == 0....
            {
                Debug.Log("ADA IKLAN>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
                AdIsON = true;
                // A shown interstitial cannot be shown again, so it is destroyed and a new one is
                // requested.
                if (adSeen == true)
                {
                    Debug.Log("adSeen: ))))))))))))))))))))" + adSeen);
                    if (interstitial != null)
                    {
                        interstitial.Destroy();
                        RequestInterstitial();
                        Debug.Log("Ada Interstitial, interstitial.isloaded() : ++++++++++++++++++++++++ " + interstitial.IsLoaded().ToString());
                    }

                    else
                    {
                        RequestInterstitial();
                    
                    }
                }
            }
        }
        
    }

    /// <summary>
    /// Commands listed in inputForAd force an ad: chance 0 always hits and the cooldown is
    /// overridden.
    /// </summary>
    public void PanggilRandomAdRUSure (int chanceAppear)
    {
        Debug.Log("AdMobManager, PanggilRandomRUSure()");
        Debug.Log("commandControlscriptAd.inputCommand : " + commandControlscriptAd.inputCommand);
        bool isSame = false;
        if (commandControlscriptAd.inputCommand != null)
        {
            for(int x = 0; x< inputForAd.Length;x++)
            {

                if (inputForAd[x] == commandControlscriptAd.inputCommand)
                {
                    isSame = true;
                }
            }
        }
        if(isSame == true )//kalau sama maka dapat iklan
        {
            chanceAppear = 0;
            adTime = true;
        }

        Debug.Log("chanceAppear : " + chanceAppear);
        PanggilRandomAd(chanceAppear);
       
    }

    /// <summary>
    /// Makes a new interstitial, starts loading it and marks it as not yet shown.
    /// </summary>
    public void RequestInterstitial()
    {
        Debug.Log("AdMobManager,RequestInterstitial()");
        adUnitId = "YOUR_AD_UNIT_ID";
        interstitial = new InterstitialAd(adUnitId);
        interstitial.OnAdFailedToLoad += (sender, args) => adFailed = true;

        adrequest = new AdRequest.Builder().Build();
        interstitial.LoadAd(adrequest);
        adSeen = false;

    }
}
