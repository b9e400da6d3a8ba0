using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections.Generic;

public class MainMenuScript : MonoBehaviour {

	public TweenAlpha MainPanel;
	public TweenPosition SettingsPanel;
	public TweenAlpha LevelsPanelOneToTen;
	public TweenPosition One;
	public TweenPosition Two;
	public TweenPosition Three;
	public TweenPosition Four;
	public TweenPosition Five;
	public TweenPosition Six;
	public TweenPosition Seven;
	public TweenPosition Eight;
	public TweenPosition Nine;
	public TweenPosition Ten;
	public TweenPosition LockWidgetTwoToTen;
	public TweenPosition QuitPanel;
	public UISprite[] LevelLock;
	public static int LevelToLoad;
	public UISlider SoundSlider;
	float Volume;


	void Start ()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		MainPanel.PlayForward ();
		QuitPanel.PlayReverse();
		QualitySettings.SetQualityLevel (0);
		SettingsPanel.PlayReverse ();
		LevelsPanelOneToTen.PlayReverse ();
		One.PlayReverse ();
		Two.PlayReverse ();
		Three.PlayReverse ();
		Four.PlayReverse ();
		Five.PlayReverse ();
		Six.PlayReverse ();
		Seven.PlayReverse ();
		Eight.PlayReverse ();
		Nine.PlayReverse ();
		Ten.PlayReverse ();
		LockWidgetTwoToTen.PlayReverse ();

		if(PlayerPrefs.HasKey ("VOLUME")) {
			SoundSlider.value = PlayerPrefs.GetFloat ("VOLUME");
		}
		else{
			SoundSlider.value = 0.75f;
		}

		admob.Admob.Instance().initAdmob("ADMOB_BANNER_ID_PLACEHOLDER", "ADMOB_INTERSTITIAL_ID_PLACEHOLDER");
		admob.Admob.Instance().loadInterstitial();
		Advertisement.Initialize ("UNITY_ADS_GAME_ID_PLACEHOLDER");
		Heyzap.HeyzapAds.Start("HEYZAP_PUBLISHER_ID_PLACEHOLDER", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZInterstitialAd.Fetch();
		#if UNITY_ANDROID
		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd();
		StartApp.StartAppWrapper.showSplash();
		#endif

		AppLovin.InitializeSdk ();
		AppLovin.SetSdkKey ("APPLOVIN_SDK_KEY_PLACEHOLDER");
		AppLovin.PreloadInterstitial ();

		Dictionary<string, bool> table=new Dictionary<string,bool>();
		table.Add("DEFAULT03885", false);
		string[] data=new string[table.Keys.Count];
		table.Keys.CopyTo(data,0);
		Vungle.init("VUNGLE_APP_ID_PLACEHOLDER", data);
		Vungle.loadAd("DEFAULT03885");


		admob.Admob.Instance().showBannerRelative(new admob.AdSize(320, 100), admob.AdPosition.TOP_CENTER, 0, "defaultBanner");


	}


	void Update(){

		if (PlayerPrefs.GetInt ("C") != 1) {
			PlayerPrefs.SetInt ("Control", 3);
		}
		else {

		}

		Volume = SoundSlider.value;
		AudioListener.volume = Volume;
		PlayerPrefs.SetFloat ("VOLUME", Volume);

		if (PlayerPrefs.GetInt ("Level02") == 1) {
			LevelLock [0].enabled = false;
		}
		if (PlayerPrefs.GetInt ("Level03") == 1) {
			LevelLock [1].enabled = false;
		}
		if (PlayerPrefs.GetInt ("Level04") == 1) {
			LevelLock [2].enabled = false;
		}
		if (PlayerPrefs.GetInt ("Level05") == 1) {
			LevelLock [3].enabled = false;
		}
		if (PlayerPrefs.GetInt ("Level06") == 1) {
			LevelLock [4].enabled = false;
		}
		if (PlayerPrefs.GetInt ("Level07") == 1) {
			LevelLock [5].enabled = false;
		}
		if (PlayerPrefs.GetInt ("Level08") == 1) {
			LevelLock [6].enabled = false;
		}
		if (PlayerPrefs.GetInt ("Level09") == 1) {
			LevelLock [7].enabled = false;
		}
		if (PlayerPrefs.GetInt ("Level10") == 1) {
			LevelLock [8].enabled = false;
		}
	}
		

	public void SettingsButton ()
	{
		admob.Admob.Instance ().removeBanner ("defaultBanner");
		SettingsPanel.PlayForward ();

	}

	public void CloseSettingsButton ()
	{
		admob.Admob.Instance ().showBannerRelative (new admob.AdSize (320, 100), admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
		SettingsPanel.PlayReverse ();
	}

	public void LowQualityButon ()
	{
		admob.Admob.Instance ().removeBanner ("defaultBanner");
		QualitySettings.SetQualityLevel (1);
		SettingsPanel.PlayReverse ();
		admob.Admob.Instance().showBannerRelative(new admob.AdSize(320, 100), admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
	}

	public void MediumQualityButon ()
	{
		admob.Admob.Instance ().removeBanner ("defaultBanner");
		QualitySettings.SetQualityLevel (3);
		SettingsPanel.PlayReverse ();
		admob.Admob.Instance().showBannerRelative(new admob.AdSize(320, 100), admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
	}

	public void HighQualityButon ()
	{
		admob.Admob.Instance ().removeBanner ("defaultBanner");
		QualitySettings.SetQualityLevel (5);
		SettingsPanel.PlayReverse ();
		admob.Admob.Instance().showBannerRelative(new admob.AdSize(320, 100), admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
	}

	public void PlayButton ()
	{
		admob.Admob.Instance ().removeBanner ("defaultBanner");
		MainPanel.PlayReverse ();
		PlayerPrefs.SetInt ("C", 1);

		LevelsPanelOneToTen.PlayForward ();
		One.PlayForward ();
		Two.PlayForward ();
		Three.PlayForward ();
		Four.PlayForward ();
		Five.PlayForward ();
		Six.PlayForward ();
		Seven.PlayForward ();
		Eight.PlayForward ();
		Nine.PlayForward ();
		Ten.PlayForward ();
		LockWidgetTwoToTen.PlayForward ();

		admob.Admob.Instance().showBannerRelative(new admob.AdSize(320, 100), admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");

	}


		
	public void BackFromLevelsPanelOneToTenToMain (){
		admob.Admob.Instance ().removeBanner ("defaultBanner");
		MainPanel.PlayForward ();

		LevelsPanelOneToTen.PlayReverse ();
		One.PlayReverse ();
		Two.PlayReverse ();
		Three.PlayReverse ();
		Four.PlayReverse ();
		Five.PlayReverse ();
		Six.PlayReverse ();
		Seven.PlayReverse ();
		Eight.PlayReverse ();
		Nine.PlayReverse ();
		Ten.PlayReverse ();
		LockWidgetTwoToTen.PlayReverse ();

		admob.Admob.Instance().showBannerRelative(new admob.AdSize(320, 100), admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
	}
	//Level Button Method
	public void Level01 (){
		admob.Admob.Instance ().removeBanner ("defaultBanner");
		LevelToLoad = 1;
		Application.LoadLevel (11);
	}
	public void Level02 (){
		admob.Admob.Instance().removeBanner("defaultBanner");
		if (PlayerPrefs.GetInt ("Level02") == 1) {
			LevelToLoad = 2;
			Application.LoadLevel (11);
		}
	}
	public void Level03 (){
		admob.Admob.Instance().removeBanner("defaultBanner");
		if (PlayerPrefs.GetInt ("Level03") == 1) {
			LevelToLoad = 3;
			Application.LoadLevel (11);
		}
	}
	public void Level04 (){
		admob.Admob.Instance().removeBanner("defaultBanner");
		if (PlayerPrefs.GetInt ("Level04") == 1) {
			LevelToLoad = 4;
			Application.LoadLevel (11);
		}
	}
	public void Level05 (){
		admob.Admob.Instance().removeBanner("defaultBanner");
		if (PlayerPrefs.GetInt ("Level05") == 1) {
			LevelToLoad = 5;
			Application.LoadLevel (11);
		}
	}
	public void Level06 (){
		admob.Admob.Instance().removeBanner("defaultBanner");
		if (PlayerPrefs.GetInt ("Level06") == 1) {
			LevelToLoad = 6;
			Application.LoadLevel (11);
		}
	}
	public void Level07 (){
		admob.Admob.Instance().removeBanner("defaultBanner");
		if (PlayerPrefs.GetInt ("Level07") == 1) {
			LevelToLoad = 7;
			Application.LoadLevel (11);
		}
	}
	public void Level08 (){
		admob.Admob.Instance().removeBanner("defaultBanner");
		if (PlayerPrefs.GetInt ("Level08") == 1) {
			LevelToLoad = 8;
			Application.LoadLevel (11);
		}
	}
	public void Level09 (){
		admob.Admob.Instance().removeBanner("defaultBanner");
		if (PlayerPrefs.GetInt ("Level09") == 1) {
			LevelToLoad = 9;
			Application.LoadLevel (11);
		}
	}
	public void Level10 (){
		admob.Admob.Instance().removeBanner("defaultBanner");
		if (PlayerPrefs.GetInt ("Level10") == 1) {
			LevelToLoad = 10;
			Application.LoadLevel (11);
		}
	}

	public void ExitButton ()
	{
		admob.Admob.Instance ().removeBanner ("defaultBanner");

		#if UNITY_ANDROID
		if (Vungle.isAdvertAvailable ("DEFAULT03885")) {
			Vungle.playAd ("DEFAULT03885");
			Vungle.loadAd ("DEFAULT03885");
		} else if (AppLovin.HasPreloadedInterstitial ()) {
			AppLovin.ShowInterstitial ();
			AppLovin.PreloadInterstitial ();
		} 
		#endif
		QuitPanel.PlayForward ();
	}

	public void YesButton ()
	{
		Application.Quit ();
	}

	public void NoButton ()
	{
		admob.Admob.Instance().showBannerRelative(new admob.AdSize(320, 100), admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
		QuitPanel.PlayReverse ();
	}

	public void MoreButton ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
	}

	public void RateUs ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.tractor.trolly.drive");
	}

	public void PrivacyPolicyButton ()
	{
		Application.OpenURL ("https://privacy.example/privacy-policy/");
	}

}
