/*
 * Static bridge to the Android activity: each method gets UnityPlayer.currentActivity through JNI
 * and calls a named Java method on it, for ads, toasts, the back key and ggType. ggType starts as
 * GG_TYPE_WHOLE and changes only when GetGGType reads it from the activity. Other classes compare
 * it with the GG_TYPE constants to hide or move GUI items and to decide whether an insert ad is
 * requested at once.
 */
using UnityEngine;


//controller
public class YAdsController
{
    /// <summary>
    /// Set only by the two-argument InsertClick, and overwritten on each such call.
    /// </summary>
    public static GameObject tempObject;
    public const int GG_TYPE_WHOLE = 0;
    public const int GG_TYPE_INSERT = 1;
    public const int GG_TYPE_INSERT_BANNER = 2;
    public const int GG_TYPE_INSERT_BANNER_VIDEO = 3;
    public static int ggType = GG_TYPE_WHOLE;


    void Start()
    {
    }

    void Update()
    {

    }

    public static void GetGGType()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // The returned int is stored without checking it against the four constants, so an unknown
        // value matches none of the ggType branches in the GUI code.
        ggType = currentActivity.Call<int>("GetGGType");

		Debug.Log("YAdsController ggType "+ggType );
    }

    public static void ShowToast(string message)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("ShowToast", message);


        Debug.Log("YAdsController ShowToast " + message);
    }


    public static void BackClick()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("BackClick");


    }


    public static void BannerClick()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("ShowAdBanner");
    }

    public static void InsertClick( string type )
    {
		Debug.Log("YAdsController InsertClick "+type );
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // The type string goes straight to ShowAdInsertWJJ; LobbyController passes "0".
        currentActivity.Call("ShowAdInsertWJJ", type);

    }

    public static void InsertClick(string type, GameObject go)
    {
        // Same Java call as the one-argument overload, but go is stored in tempObject first; go
        // must not be null, because its name is logged before that.
        Debug.Log("YAdsController InsertClick 2  " + type + "  " + go.name);
        tempObject = go;
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("ShowAdInsertWJJ", type);

    }


    public static void VideoClick()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("ShowAdVideo");
    }
}
