/*
 * Runs the menu screens by playing, reversing and restarting groups of DOTweenAnimation components
 * and by switching panels held by PlayManager.instance. Each public method is one screen
 * transition. A transition resets the other groups through DoReset, runs the outgoing group
 * backwards and the incoming one forward, and records the screen in screenNum (0 after home
 * transitions, 1 store, 2 settings, 3 city map, 4 job, 5 job complete). Behaviour branches on the
 * active scene name ("PlayOne", "garage", "Home"). Pausing works through Time.timeScale and
 * PlayManager.PauseGame, and some transitions also call the ad managers.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class UIAnimation : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so other scripts reach the most recently awakened instance.
    /// </summary>
    public static UIAnimation instance;
	public DOTweenAnimation FadePanel;
	public DOTweenAnimation FadePanelReverce;
	public DOTweenAnimation[] Store;
	public DOTweenAnimation[] HomePage;
	public DOTweenAnimation InfoPanel;
	public DOTweenAnimation[] SettingsPage;
	public DOTweenAnimation FadeSettingPanel;
	public DOTweenAnimation[] CityMap;
	public DOTweenAnimation[] JobPage;
	public DOTweenAnimation[] JobCompletePage;
	public DOTweenAnimation[] ExitMenu;
	public DOTweenAnimation[] FreeCoinPage;
	public DOTweenAnimation[] ModeSelectPage;

	/// <summary>
	/// Not every method updates this; MapToGarage and PageToHome, for example, leave it as it is.
	/// </summary>
	public int screenNum;
	
	void Awake(){
		instance = this;
	}
	
	void Start () {


		// The fade tween starts in every scene. The checks below add the home page entrance only
		// for the three named scenes, and in "Home" also an interstitial ad.
		FadePanel.DOPlayForward ();
		
		if (SceneManager.GetActiveScene().name == "PlayOne") {
            // Clears the stored "playadmob" flag each time the PlayOne scene starts.
            PlayerPrefs.SetInt("playadmob", 0);
			HomeToPage ();
		}
		
		if (SceneManager.GetActiveScene().name == "garage") {
			HomeToPage ();
		}
		
		if (SceneManager.GetActiveScene().name == "Home") {
			HomeToPage ();		
			adMobManager.instance.ShowInterAdLevelCompletion();
		}
	}



    /// <summary>
    /// Runs after all Update calls, and Escape opens the exit menu in any scene. In "garage" it
    /// first resets the pages. It plays a skippable video and shows the exit panel only if that
    /// panel is still hidden, so repeated presses don't replay the video.
    /// </summary>
    void LateUpdate () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (SceneManager.GetActiveScene().name == "garage")
            {
                DoReset();
                if (!PlayManager.instance.ExitPanel.activeInHierarchy)
                {
                    UnityAdsExample.instance.SkipableVideo();
                    PlayManager.instance.ExitPanel.SetActive(true);
                }
            }
            FadeSettingPanel.gameObject.SetActive(true);
            FadeSettingPanel.DOPlayForward();
            foreach (var item in ExitMenu)
            {
                if (!item.gameObject.activeInHierarchy)
                {
                    item.gameObject.SetActive(true);
                }
                item.DOPlayForward();
            }
        }
    }


    /// <summary>
    /// Same steps as the Escape handler in LateUpdate, plus a pause in PlayOne.
    /// </summary>
    public void ExitOnButton()
    {
            if (SceneManager.GetActiveScene().name == "garage")
            {
                DoReset();
                if (!PlayManager.instance.ExitPanel.activeInHierarchy)
                {
                    UnityAdsExample.instance.SkipableVideo();
                    PlayManager.instance.ExitPanel.SetActive(true);
                }
            }
            FadeSettingPanel.gameObject.SetActive(true);
            FadeSettingPanel.DOPlayForward();
            foreach (var item in ExitMenu)
            {
                if (!item.gameObject.activeInHierarchy)
                {
                    item.gameObject.SetActive(true);
                }
                item.DOPlayForward();
            }
        // hasOnComplete is a setting on the DOTweenAnimation component, so when it is on in
        // PlayOne, the game freezes in this same call.
        if (FadeSettingPanel.hasOnComplete)
        {
            if (SceneManager.GetActiveScene().name == "PlayOne")
            {
                Time.timeScale = 0;
                Debug.Log("unknown read");
            }
        }



    }

    /// <summary>
    /// Sends panel code 25 to PlayManager and rewinds every page group except ExitMenu,
    /// FreeCoinPage, InfoPanel and the fade panels, so the next transition starts from a known
    /// tween state.
    /// </summary>
    public void DoReset(){ 
		PlayManager.instance.PanelSettings(25);
		foreach (var item in HomePage) {
			item.DORestart(false);
		}
		foreach (var item in Store) {
			item.DORestart(false);
		}
		foreach (var item in SettingsPage) {
			item.DORestart(false);
		}
		foreach (var item in CityMap) {
			item.DORestart(false);
		}
		foreach (var item in JobPage) {
			item.DORestart(false);
		}
		foreach (var item in JobCompletePage) {
			item.DORestart(false);
		}
		foreach (var item in ModeSelectPage) {
			item.DORestart(false);
		}
	}

	/// <summary>
	/// Opens the store by rewinding all pages, running the home tweens backwards and the store
	/// tweens forward (only in "garage" or "Home"), and showing the fade overlay and StorePanel.
	/// Store objects are activated in every scene, even where their tween is not played.
	/// </summary>
	public void GarageToStore(){
		DoReset ();
		
		PlayManager.instance.PanelSettings(25);
		
		foreach (var item in HomePage) {
			if (SceneManager.GetActiveScene().name == "garage") {
				item.DOPlayBackwards ();
			}
			if( SceneManager.GetActiveScene().name == "Home" ){
				item.DOPlayBackwards ();	
			}
		}
		FadeSettingPanel.gameObject.SetActive (true);
		FadeSettingPanel.DOPlayForward ();


        if (!PlayManager.instance.StorePanel.activeInHierarchy)
        {
            PlayManager.instance.StorePanel.SetActive(true);
        }

        foreach (var item in Store) {
            if(!item.gameObject.activeInHierarchy)
            {
                item.gameObject.SetActive(true);
            }
            if (SceneManager.GetActiveScene().name == "garage") {
				item.DOPlayForward ();
			}
			if (SceneManager.GetActiveScene ().name == "Home") {
				item.DOPlayForward ();
			}		
		
		}
		screenNum = 1;

	}
	
	/// <summary>
	/// Leaves the store and picks a PlayManager panel code by scene: 0 for "garage", 16 for "Home",
	/// 1 for "PlayOne", and none otherwise.
	/// </summary>
	public void StoreToGarage(){
		
		DoReset ();
		
		PlayManager.instance.PanelSettings(25);
		
		foreach (var item in Store) {
			if (SceneManager.GetActiveScene ().name == "garage") {
				item.DOPlayForward ();
			}
			if( SceneManager.GetActiveScene().name == "Home" ){
				item.DOPlayForward ();	
			}
			if( SceneManager.GetActiveScene().name == "PlayOne" ){
				item.DOPlayForward ();	
			}
		}
		FadeSettingPanel.DOPlayBackwards ();
		if (FadeSettingPanel.hasOnComplete) {
			FadeSettingPanel.gameObject.SetActive (false);
		}

        if (SceneManager.GetActiveScene().name == "garage") {
			PlayManager.instance.PanelSettings(0);
		}
        else if (SceneManager.GetActiveScene().name == "Home")
        {
            PlayManager.instance.PanelSettings(16);
        }
        else if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            PlayManager.instance.PanelSettings(1);
        }
        // Inactive home items are activated first so their tweens are visible when played.
        foreach (var item in HomePage) {
            if (!item.gameObject.activeInHierarchy)
            {
                item.gameObject.SetActive(true);
            }
            item.DOPlayForward ();
		}
		screenNum = 0;

		
		
	}
	
	/// <summary>
	/// Every home tween is rewound but plays forward only in the three named scenes, so in any
	/// other scene the home page stays at its start state.
	/// </summary>
	public void HomeToPage(){
		screenNum = 0;
		foreach (var item in HomePage) {
			item.DORestart(false);
			if (SceneManager.GetActiveScene().name == "garage") {
				item.DOPlayForward ();
			}
			if( SceneManager.GetActiveScene().name == "Home" ){
				item.DOPlayForward ();
			}
			if( SceneManager.GetActiveScene().name == "PlayOne" ){
				item.DOPlayForward ();
			}
			if (item.hasOnComplete) {
			}
		}		
	}
	
	/// <summary>
	/// Rewinds all pages, then reverses the home tweens and the fade panel; the fade object is
	/// activated first so its reverse tween can be seen.
	/// </summary>
	public void PageToHome(){
		DoReset ();
		
		foreach (var item in HomePage) {
			if (!item.gameObject.activeInHierarchy) {
				item.gameObject.SetActive (true);
			}
			item.DOPlayBackwards ();
		}
		FadePanel.gameObject.SetActive (true);
		FadePanel.DOPlayBackwards ();
		if (FadePanel.hasOnComplete) {
			FadePanel.gameObject.SetActive (false);
		}
	}
	
	/// <summary>
	/// Flips InfoPanel between shown and hidden, then plays its tween forward in either case.
	/// </summary>
	public void InfoActive(){
		if (PlayManager.instance.InfoPanel.activeInHierarchy) {
			PlayManager.instance.InfoPanel.SetActive(false);
		}
		else{
			PlayManager.instance.InfoPanel.SetActive(true);
		}
		InfoPanel.DOPlayForward ();
		if (InfoPanel.hasOnComplete) {
			if (PlayManager.instance.InfoPanel.activeInHierarchy) {
				PlayManager.instance.InfoPanel.SetActive(true);
			}
			else{
				PlayManager.instance.InfoPanel.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Opens settings and pauses: it sets PlayManager.PauseGame, deactivates home items before
	/// reversing their tweens, and shows the settings panel.
	/// </summary>
	public void GarageToSettings(){
		DoReset ();

        PlayManager.instance.PauseGame = true;


        foreach (var item in HomePage) {
			if( item.gameObject.activeInHierarchy ){
				item.gameObject.SetActive(false);
			}
			item.DOPlayBackwards ();
		}
		FadeSettingPanel.gameObject.SetActive (true);
		FadeSettingPanel.DOPlayForward ();

        if (!PlayManager.instance.SettingPanel.activeInHierarchy)
        {
            PlayManager.instance.SettingPanel.SetActive(true);

            // Runs only when the settings panel is first opened in PlayOne: it shows the pause
            // banner and pause panel and calls miniMapActive(true), which hides the minimap.
            if (SceneManager.GetActiveScene().name == "PlayOne")
            {

                adMobManager.instance.BannerGamePause();

                PlayManager.instance.PausePanel.SetActive(true);

                miniMapActive(true);
            }
        }
		foreach (var item in SettingsPage) {
				
			item.DOPlayForward();	
				
			if( !item.gameObject.activeInHierarchy ){
				item.gameObject.SetActive(true);		
			}
				
				
			// With hasOnComplete set on an item, this pauses at once and hides the minimap.
			if (SceneManager.GetActiveScene().name == "PlayOne") {
				if (item.hasOnComplete) {
					Debug.Log("Done Pause");
					Time.timeScale = 0;
                    PlayManager.instance.MiniMap.SetActive(false);
                }
			}
		}
		if (SceneManager.GetActiveScene ().name == "PlayOne") {
			PlayManager.instance.SettingBack.SetActive(false);
		}		
		
		screenNum = 2;	
		// Makes sure PlayOne ends up paused. If no item above already set timeScale to 0,
		// OnCompletePause toggles it, for example from 1 to 0. Checking first keeps the toggle
		// from unpausing.
		if (SceneManager.GetActiveScene ().name == "PlayOne" && Time.timeScale != 0) {
			OnCompletePause ();
		}
		
	}

	/// <summary>
	/// Undoes GarageToSettings: it clears PauseGame, restores timeScale to 1 and reverses the
	/// settings tweens before bringing the home page back.
	/// </summary>
	public void SettingsToGarage(){
        PlayManager.instance.PauseGame = false;

        Time.timeScale = 1;
        foreach (var item in SettingsPage){ 
			item.DOPlayBackwards();
		}
		FadeSettingPanel.DOPlayBackwards ();
		
		// In PlayOne the fade overlay is hidden at once, and miniMapActive(false) shows the
		// minimap again.
		if (SceneManager.GetActiveScene().name == "PlayOne") {
			FadeSettingPanel.gameObject.SetActive (false);
			miniMapActive(false);
		}
		
		if (FadeSettingPanel.hasOnComplete) 
		{			
			FadeSettingPanel.gameObject.SetActive (false);
						
			if (SceneManager.GetActiveScene().name == "PlayOne") {
				PlayManager.instance.PausePanel.SetActive(false);
			}
		}		
		
		foreach (var item in HomePage) {
			if( !item.gameObject.activeInHierarchy ){
				item.gameObject.SetActive(true);
			}					
			item.DOPlayForward ();
		}
		screenNum = 0;
	}
	
	public void GarageToCityMap(){
		PlayManager.instance.FreeCoinPromptActive (true);
	}

    public void GarageToModeSelect()
    {
        ModeSelectActive(true);
    }
	public void ModeSelectActive(bool active){
		PlayManager.instance.ModeSelectPanel.SetActive(active);
	}
	
	/// <summary>
	/// Saves the chosen mode in PlayManager and under the "FreeMode" PlayerPrefs key before acting
	/// on it, so the value is stored even for 3 or unknown values.
	/// </summary>
	public void ModeSelectNum(int Num){
		PlayManager.instance.ModeSelectNum = Num;
		
		PlayerPrefs.SetInt("FreeMode", Num);
		
		if (Num == 1) {// for regular
			ModeSelectActive(false);
			GarageToMap();
		}else if(Num == 2){ // for challenging
            
            // Mode 2 only requests a rewarded ad here; the mode panel stays open.
            UnityAdsExample.instance.BShowRewarded(7);
            

        }
        else if (Num == 3)
        {// for cancel
            

            ModeSelectActive(false);
            CityMapToGarage();
        }
        else
        {
            // Any value other than 1, 2 or 3 keeps the mode panel shown while still running the
            // city-map-to-garage transition.
            ModeSelectActive(true);
            CityMapToGarage();
        }

    }

    public void FreeModeSelected()
    {
        ModeSelectActive(false);
        // Random.Range with int arguments excludes the upper bound, so the city index is 0, 1 or
        // 2.
        PlayManager.instance.CitySelected(Random.Range(0,3));
        PlayManager.instance.PanelSettings(26);
        PlayManager.instance.SceneThree();
    }
	
	/// <summary>
	/// Opens the city map: it activates CityMapPanel, reverses the home tweens, plays the fade and
	/// city map tweens, and sets screenNum to 3.
	/// </summary>
	public void GarageToMap(){
		PlayManager.instance.CityMapPanel.SetActive (true);

        foreach (var item in HomePage) {
			item.DOPlayBackwards ();
		}
		FadePanel.gameObject.SetActive (true);
		FadePanel.DOPlayForward ();
		if (FadePanel.hasOnComplete) {
			FadePanel.gameObject.SetActive (false);
		}
		
		foreach (var item in CityMap) {
			
			if( !item.gameObject.activeInHierarchy ){
				item.gameObject.SetActive(true);
			}
			
			item.DOPlayForward();
		}
		screenNum = 3;
	}
	
	/// <summary>
	/// Reverses the city map and replays the store tweens; unlike CityMapToGarage, it does not
	/// restore the home page or change screenNum.
	/// </summary>
	public void MapToGarage(){
		foreach (var item in CityMap) {
			item.DOPlayBackwards();
		}
		FadePanel.gameObject.SetActive (true);
		FadePanel.DOPlayForward ();
		if (FadePanel.hasOnComplete) {
			FadePanel.gameObject.SetActive (false);
			PlayManager.instance.CityMapPanel.SetActive(false);
		}
		
		foreach (var item in Store) {
			item.DOPlayForward ();
		}
	}
	
	
	public void CityMapToGarage(){
		foreach (var item in CityMap) {
			item.DOPlayBackwards();
		}
		FadePanel.gameObject.SetActive (true);
		FadePanel.DOPlayForward ();
		if (FadePanel.hasOnComplete) {
			FadePanel.gameObject.SetActive (false);
			PlayManager.instance.CityMapPanel.SetActive(false);
		}
		
        foreach (var item in HomePage) {
            if (!item.gameObject.activeInHierarchy)
            {
                item.gameObject.SetActive(true);
            }
            item.DOPlayForward();
		}
		screenNum = 0;
	}
	
	public void GameToJobPage(){
        adMobManager.instance.HideBanner ();
		
		foreach (var item in HomePage) {
			item.DOPlayBackwards ();
		}
		
		PlayManager.instance.JobPanel.SetActive (true);
		
		foreach (var item in JobPage) {
			item.DOPlayForward ();
		}
		
		// Reads the first element, so JobPage must hold at least one item or this throws
		// IndexOutOfRangeException.
		if (JobPage [0].hasOnComplete) {
			PlayManager.instance.JobPanel.SetActive (false);
		}
		
		screenNum = 4;
	}
	
	public void JobPageToGame(){
		adMobManager.instance.BannerGamePlay ();
		
		foreach (var item in JobPage) {
			item.DOPlayBackwards ();
		}
		PlayManager.instance.JobPanel.SetActive (false);
		PlayManager.instance.PlayPanel.SetActive (true);
		PlayManager.instance.MinMapObj.SetActive (true);
		foreach (var item in HomePage) {
			item.DOPlayForward ();
		}
		screenNum = 0;
	}
	
	
	/// <summary>
	/// Hides the banner, shows an interstitial and the complete panel, swaps the home tweens out
	/// for the job-complete ones, and sets screenNum to 5.
	/// </summary>
	public void CompleteJob(){
        adMobManager.instance.HideBanner ();

        adMobManager.instance.ShowInterAdPlay();
        PlayManager.instance.CompletePanel.SetActive (true);
		
		foreach (var item in JobCompletePage) {
			item.DOPlayForward ();
		}
		
		foreach (var item in HomePage) {
			item.DOPlayBackwards ();
		}
		screenNum = 5;
	}
	
	public void CompleteToGame(){
		adMobManager.instance.HideBanner ();
		
		PlayManager.instance.CompletePanel.SetActive (false);
		foreach (var item in JobCompletePage) {
			item.DOPlayBackwards ();
		}
		PlayManager.instance.PlayPanel.SetActive (true);
		PlayManager.instance.MinMapObj.SetActive (true);
		
		foreach (var item in HomePage) {
			// Activates every home item, hidden or not, before replaying it.
			item.gameObject.SetActive(true);
			item.DOPlayForward ();
		}
		screenNum = 0;
	}
	
	public void NoAdPromptAnimate(){
		foreach (var item in FreeCoinPage) {
			item.DORestart (false);
		}
	}
	
	/// <summary>
	/// The flag is inverted: true hides the minimap and false shows it, matching the settings calls
	/// where true means the menu is opening.
	/// </summary>
	public void miniMapActive(bool Active){
		if (Active) {
			PlayManager.instance.MiniMap.SetActive (false);	
		}
		else{
			PlayManager.instance.MiniMap.SetActive (true);
		}
	}
	
	/// <summary>
	/// Toggles between paused and normal speed; any scale other than 0, such as 0.5, becomes 0.
	/// </summary>
	public void OnCompletePause(){
		
		if (Time.timeScale == 0) {
			Time.timeScale = 1;
		} else {
			Time.timeScale = 0;
		}
	}


}
