/*
 * Drives the lobby's window navigation. Button handlers activate one GuiWindow and deactivate
 * another, recording the shown one in lastGuiWindow so the back handlers know what to close. Start
 * shows the start screen only on the first lobby load of a run, because firstRun is static. Each
 * frame, Update forwards Escape to the Android side, keeps the options window shown only while
 * none of the main windows is, and opens windows requested through static pending flags.
 * onAdInsertShow adds cc for one ad type.
 */
using UnityEngine;

public class LobbyController : MonoBehaviour {
	/// <summary>
	/// Static fields outlive scene reloads, so this stays false after the first Start and later
	/// lobby loads go straight past the start screen.
	/// </summary>
	public static bool firstRun = true;
	
	public MachinesGuiWindow machinesGuiWindow;
	public ParcelsGuiWindow parcelGuiWindow;
	public GuiWindow lobbyGuiWindow;
	public TaskGuiWindow taskGuiWindow;
	public UpgradeGuiWindow upgradeGuiWindow;
	public ParcelsToBuyGuiWindow parcelToBuyGuiWindow;
	public ConfirmGuiWindow confirmGuiWindow;
	public DenyGuiWindow denyGuiWindow;
	public GuiWindow weatherGuiWindow;
	public GuiWindow portraitGuiWindow;
	public GuiWindow startGuiWindow;
	public GuiWindow optionsGuiWindow;
	public GuiWindow requestsGuiWindow;
	public GuiWindow daySummaryGuiWindow;
	public GuiWindow levelSummaryGuiWindow;
	public GuiWindow parcelsSummaryGuiWindow;
	public ParcelCompletedGuiWindow parcelCompletedGuiWindow;
	public GameObject cash; 
	public SoLocalizationText quitMessage;
	public static VehicleAsset currentVehicleAsset;
	public static bool isFirstStart = true;

	public void OnQuitButtonClick()
	{
		Application.Quit();
	}

	/// <summary>
	/// Other code sets these flags to request a window. Update handles each one on its next run and
	/// clears it, so setting a flag twice before then still shows the window once.
	/// </summary>
	public static bool summaryPending;
	public static bool parcelFinishedPending;
	public static bool levelUpUnlocksNoticePending;

	void Update()
	{

		// On Android the back key arrives as Escape; it triggers the activity's BackClick and then
		// an insert ad of type "0".
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			YAdsController.BackClick();
			YAdsController.InsertClick( "0" );
		}
		// Options and the listed main windows exclude each other: any of them active hides options
		// at once, and when none is active the next check reopens it.
		if ( optionsGuiWindow.activated )
		{
			if ( startGuiWindow.activated
			     || taskGuiWindow.activated
			     || machinesGuiWindow.activated
			     || parcelGuiWindow.activated
			     || parcelToBuyGuiWindow.activated
			     || upgradeGuiWindow.activated
			     || parcelsSummaryGuiWindow.activated )
			{
				optionsGuiWindow.OnDeactivateFast();
			}
		}
		if ( !optionsGuiWindow.activated
		    && !startGuiWindow.activated
		    && !taskGuiWindow.activated
		    && !machinesGuiWindow.activated
		    && !parcelGuiWindow.activated
		    && !parcelToBuyGuiWindow.activated
		    && !upgradeGuiWindow.activated
		    && !parcelsSummaryGuiWindow.activated )
		{
			optionsGuiWindow.OnActivate();
		}
		
		// When several flags are set together, all three windows open in the same frame and
		// lastGuiWindow ends on the day summary, because the level summary does not assign it.
		if ( parcelFinishedPending )
		{
			parcelCompletedGuiWindow.OnActivate();
			lastGuiWindow = parcelCompletedGuiWindow;
			parcelFinishedPending = false;
			TutorialGuiWindow.DisplayTutorial( "ParcelButton" );
		}

		if( summaryPending )
		{
			//See Summary
			daySummaryGuiWindow.OnActivate();
			lastGuiWindow = daySummaryGuiWindow;
			summaryPending = false;
		}
		if ( levelUpUnlocksNoticePending )
		{
			levelSummaryGuiWindow.OnActivate();
			levelUpUnlocksNoticePending = false;
		}
	}
	/// <summary>
	/// Window most recently opened by a handler; the back and switch handlers deactivate it before
	/// choosing the next one.
	/// </summary>
	public GuiWindow lastGuiWindow;

    /// <summary>
    /// Depth-first walk over every descendant of parent, logging each one. Any inactive child is
    /// activated, moved to (9, -2, 3.3), and its own TextMesh and all descendant TextMeshes get
    /// size 30, normal style, centre alignment and upper-centre anchor; such a child must carry a
    /// TextMesh or GetComponent returns null and the call throws. Text Touch under Start Screen Gui
    /// always moves to (0, 1.5, 3.3). Recursion runs for every child that has children, active or
    /// not.
    /// </summary>
    public void RecursiveAllObjs(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);

            Debug.Log("yy   " + parent.name + "   " + child.gameObject.name + "  " + child.gameObject.activeSelf + "  " + child.localPosition);

            if (!child.gameObject.activeSelf)
            {
                child.gameObject.SetActive(true);
                child.localPosition = new Vector3(9, -2, 3.3f);
                child.GetComponent<TextMesh>().fontSize = 30;
                child.GetComponent<TextMesh>().fontStyle = FontStyle.Normal;
                child.GetComponent<TextMesh>().alignment = TextAlignment.Center;
                child.GetComponent<TextMesh>().anchor = TextAnchor.UpperCenter;
	            
		        Debug.Log( child.GetComponent<TextMesh>().font.fontNames );
	            
                TextMesh[] childTexts = child.GetComponentsInChildren<TextMesh>(true);
                foreach (TextMesh childText in childTexts)
                {
                    childText.fontSize = 30;
                    childText.fontStyle = FontStyle.Normal;
                    childText.alignment = TextAlignment.Center;
                    childText.anchor = TextAnchor.UpperCenter;
                }
            }

            if (parent.name == "Start Screen Gui" && child.name == "Text Touch")
            {
                child.localPosition = new Vector3(0, 1.5f, 3.3f);
            }


            if (child.childCount > 0)
            {
                RecursiveAllObjs(child);
            }

        }
    }


    // Use this for initialization
	void Start () {
        // First load hides the weather, portrait and lobby windows so that only the start screen
        // shows, and rewrites its texts; for ggType GG_TYPE_INSERT_BANNER_VIDEO an insert ad is
        // requested at once.
        if (firstRun)
        {
            weatherGuiWindow.OnDeactivateFast();
            portraitGuiWindow.OnDeactivateFast();
            lobbyGuiWindow.OnDeactivateFast();
            RecursiveAllObjs(startGuiWindow.transform);
            if (YAdsController.ggType == YAdsController.GG_TYPE_INSERT_BANNER_VIDEO)
            {
                YAdsController.InsertClick("0");
            }
        }
        else
        {
            startGuiWindow.OnDeactivateFast();
        }
		firstRun = false;
		// These windows start hidden on every load, first or not.
		parcelsSummaryGuiWindow.OnDeactivateFast();
		machinesGuiWindow.OnDeactivateFast();
		parcelGuiWindow.OnDeactivateFast();
		taskGuiWindow.OnDeactivateFast();
		upgradeGuiWindow.OnDeactivateFast();
		parcelToBuyGuiWindow.OnDeactivateFast();
		confirmGuiWindow.OnDeactivateFast();
		denyGuiWindow.OnDeactivateFast();

        Debug.Log("LobbyController Start " + gameObject.name);
        Debug.Log("LobbyController Start  lobbyGuiWindow_name:"+lobbyGuiWindow.gameObject.name);
        // ggType is fetched only at the end of Start, so the ggType check above sees the earlier
        // value, GG_TYPE_WHOLE on the first load unless something set it before.
        YAdsController.GetGGType();
	}
	
	/// <summary>
	/// Handler for touching the start screen: it brings up the lobby and its side windows and asks
	/// for two tutorials.
	/// </summary>
	public void OnStartTouch(){
		weatherGuiWindow.OnActivate();
		portraitGuiWindow.OnActivate();
		lobbyGuiWindow.OnActivate();
		startGuiWindow.OnDeactivateFast();
		TutorialGuiWindow.DisplayTutorial( "FirstTutorial" );
		TutorialGuiWindow.DisplayTutorial( "ParcelButton" );
	}
	
	
	//From xmas event. certainly not needed
	public void OnParcelFromRequestsButtonClick()
	{
		requestsGuiWindow.OnDeactivateFast();
		parcelGuiWindow.OnActivate();
		lobbyGuiWindow.OnDeactivateFast();
		lastGuiWindow = parcelGuiWindow;
	}

	public void OnParcelButtonClick(){
		//See parcels
		parcelGuiWindow.OnActivate();
		lobbyGuiWindow.OnDeactivateFast();
		lastGuiWindow = parcelGuiWindow;
	}
	
	public void OnMachinesButtonClick(){
		//See machines
		machinesGuiWindow.OnActivate();
		lobbyGuiWindow.OnDeactivateFast();
		lastGuiWindow = machinesGuiWindow;
	}

	//From xmas event. certainly not needed
	private void OnRequestsButtonClick()
	{
		requestsGuiWindow.OnActivate();
		lobbyGuiWindow.OnDeactivateFast();
		lastGuiWindow = requestsGuiWindow;
	}
	
	public void OnTaskButtonClick(){ // Warehouse
		taskGuiWindow.OnActivate();
		lobbyGuiWindow.OnDeactivateFast();
		lastGuiWindow = taskGuiWindow;
	}
	
	/// <summary>
	/// lastGuiWindow is closed but not reassigned, so it still names the closed window afterwards.
	/// </summary>
	public void OnBackButtonClick(){
		lobbyGuiWindow.OnActivate();
		lastGuiWindow.OnDeactivateFast();
        TutorialGuiWindow.DisplayTutorial("ParcelButton");
	}
	
	public void OnShowUpgradeButtonClick()
	{
		upgradeGuiWindow.OnActivate();
		lastGuiWindow.OnDeactivateFast();
		lastGuiWindow = upgradeGuiWindow;
	}
	
	/// <summary>
	/// Same steps as OnShowUpgradeButtonClick: the upgrade window replaces the current one.
	/// </summary>
	public void OnAcceptButtonClick()
	{
		upgradeGuiWindow.OnActivate();
		lastGuiWindow.OnDeactivateFast();
		lastGuiWindow = upgradeGuiWindow;
	}
	
	public void OnBackFromUpgradeButtonClick()
	{
		lastGuiWindow.OnDeactivateFast();
		machinesGuiWindow.OnActivate();
		lastGuiWindow = machinesGuiWindow;
	}
	
	public void OnBackFromParcelsToBuyButtonClick(){
		lastGuiWindow.OnDeactivateFast();
		parcelGuiWindow.OnActivate();
		lastGuiWindow = parcelGuiWindow;
	}
	
	public void OnShowParcelsToBuyButtonClick(){
		parcelToBuyGuiWindow.OnActivate();
		lastGuiWindow.OnDeactivateFast();
		lastGuiWindow = parcelToBuyGuiWindow;
	}
	
	public void OnBuyButtonClick(){
		confirmGuiWindow.OnActivate();
	}
	
	/// <summary>
	/// Only closes the confirm window; the result is true in every case.
	/// </summary>
	public bool OnYesButtonClick(){
		confirmGuiWindow.OnDeactivateFast();
		return true;
	}
	
	public void OnNoButtonClick(){
		confirmGuiWindow.OnDeactivateFast();
	}

	/// <summary>
	/// Closes both the lobby and lastGuiWindow before recording the summary as the current window.
	/// </summary>
	public void OnShowFinishedParcelsButtonClick(){
		//View done parcels
		parcelsSummaryGuiWindow.OnActivate();
		lobbyGuiWindow.OnDeactivateFast();
		lastGuiWindow.OnDeactivateFast();
		lastGuiWindow = parcelsSummaryGuiWindow;
	}

	public void OnBackFromFinishedParcelsButtonClick(){
		lastGuiWindow.OnDeactivateFast();
		parcelGuiWindow.OnActivate();
		lastGuiWindow = parcelGuiWindow;
	}

    public void onAdInsertShow(string type)
    {
        Debug.Log("LobbyController onAdInsertShow  type:" + type);
        // Only type "1" adds 30 to GameController.cc; any other type is only logged.
        if (type == "1")
        {
           GameController.cc += 30;
        }
    }

}
