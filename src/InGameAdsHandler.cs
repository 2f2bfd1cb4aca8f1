/*
 * Sends ad, rating and analytics requests through ExternalInterfaceHandler, gated on whether ads
 * were removed, a flag stored by DataHandler and copied into mbIsAdsRemoved. Start registers the
 * static instance, keeps it across scenes, reads the removal flag, sets the banner flag and asks
 * for a top banner. The other methods either count plays toward a rating prompt or forward a
 * request type with a message. Banner requests need both flags, the full-screen request needs only
 * the removal flag, and hiding needs neither.
 */
using UnityEngine;

public class InGameAdsHandler : MonoBehaviour
{
    public static InGameAdsHandler instance;

    public  int         _CountToAskforRatingAfter   ;
    private int         mPlayCount                  ;
    private bool        mbIsAdsRemoved              ;
    private bool        mbShowBannerAds             ;


    void Start ()
    {
        instance = this;
        DontDestroyOnLoad(this);


        // Only a stored value of 1 counts as removed; any other value leaves ads on.
        if (DataHandler.GetIsAdsRemoved() == 1)
        {
            Debug.Log("Ads Removed");
            mbIsAdsRemoved = true;
        }
        else
        {
            Debug.Log("Ads Not Removed");
            mbIsAdsRemoved = false;

            // Sets the "FirstTime" key to 1 when it is not already 1; when it is, nothing happens.
            if (PlayerPrefs.GetInt("FirstTime") == 1)
            {

            }
            else
            {
                PlayerPrefs.SetInt("FirstTime", 1);
            }
        }

        // Only the editor and Android pick a value here, and the assignment after the switch
        // replaces whichever was picked.
        switch (Application.platform)
        {
            // for the windows editor
            case RuntimePlatform.WindowsEditor: mbShowBannerAds = true; break;

            // for android platform
            case RuntimePlatform.Android: mbShowBannerAds = false; break;
        }

        //For Testing/Demo only
        mbShowBannerAds = true;

        // Asked for once the banner flag is set; it does nothing when ads are removed.
        ShowTopBannerAd();
    }

    /// <summary>
    /// Once the count reaches _CountToAskforRatingAfter it asks the host for a rating and starts
    /// again from 0; with a setting of 3, the third, sixth and ninth calls send the request, and a
    /// setting of 1 or less sends it on every call.
    /// </summary>
    public void UpdatePlayTimes()
    {
        mPlayCount++;
        if (mPlayCount >= _CountToAskforRatingAfter)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication, string.Empty, null);
            mPlayCount = 0;
        }
    }

    public bool IsAdsRemoved()
    {
        return mbIsAdsRemoved;
    }

    /// <summary>
    /// Stores the removal before setting the field and hiding the banner, so the next Start also
    /// reads ads as removed.
    /// </summary>
    public void SetIsAdsRemoved()
    {
        DataHandler.SetIsAdsRemoved(1);
        mbIsAdsRemoved = true;
        HideBannerAd();
    }

    /// <summary>
    /// For Iphone
    /// </summary>
    public void SubmitScoreToGameCentre(int miscore)
    {
        string mid = PlayerData.CurrentGameMode.ToString() + "_" + miscore.ToString();
    }

    public void ShowBottomBannerAd()
    {
        if (!mbIsAdsRemoved && mbShowBannerAds)
        {
            Debug.Log("ShowBottomBannerAd");
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
        }
    }

    public void ShowTopBannerAd()
    {
        if (!mbIsAdsRemoved && mbShowBannerAds)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
        }
    }

    public void HideBannerAd()
    {
        // Sent whatever the flags hold, so it also clears a banner shown before ads were removed.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
    }

    public void ShowFullScreenAd()
    {
        Debug.Log("ShowFullScreenAd");
        if (!mbIsAdsRemoved)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
        }
    }
    public void SendToFlurry(int plevelNo, string pLevelStatus, bool pquickfix)
    {
        string message = null;
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, message, null);
    }
    public void SendToGAEvent(
        string General,
        string Action,
        string Lable,
        int Value)
    {
        // Joins the four parts with underscores; "Menu", "Tap", "Play" and 2 give
        // "Menu_Tap_Play_2".
        string message = General +"_"+
                            Action +"_"+
                                Lable +"_"+
                                        Value;

        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, message, null);
    }
}
