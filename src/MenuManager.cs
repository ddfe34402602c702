/*
 * Drives the main menu screen. Start normalizes the sound and music preferences and looks up the
 * panels, level buttons and lock overlays by name. Update then works out, every frame, what is
 * visible and muted from a few private flags and PlayerPrefs. Button handlers only flip those
 * flags or preference strings, so their effect shows on the next Update. Choosing a level records
 * LevelNo, sets isLoading and starts loading scene index 2 asynchronously.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
	private GameObject Menu;
	private GameObject Setting;
	private GameObject Escape;
	private GameObject LevelS;
	public UILabel SoundsLabel;
	public UILabel MusicLabel;
	private GameObject L1;
	private GameObject L2;
	private GameObject L3;
	private GameObject L4;
	private GameObject L5;
	private GameObject L6;
	private GameObject L7;
	private GameObject L8;
	private GameObject L9;
	private GameObject Lock2;
	private GameObject Lock3;
	private GameObject Lock4;
	private GameObject Lock5;
	private GameObject Lock6;
	private GameObject Lock7;
	private GameObject Lock8;
	private GameObject Lock9;
	/// <summary>
	/// Panel flags set by the button handlers. Update shows the panel of the first true flag,
	/// checked in the order isSetting, isEscape, isLevelS. isLoading overrides all of them.
	/// </summary>
	private bool isSetting;
	private bool isEscape;
	private bool isLevelS;
	private bool isLoading;
	public GameObject LoadingSplash;
	/// <summary>
	/// Static, so the chosen value, 1 through 9, outlives this component when the scene changes.
	/// </summary>
	public static int LevelNo;
	
	void Start()
	{

	    if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Menu");
        }

		// Any stored value other than "False", including a missing key, is rewritten as "True".
		// After this, SoundOnOff and MusicOnOff always find one of the two strings they toggle
		// between.
		if (PlayerPrefs.GetString ("SoundOn") == "False") {
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save ();
		}
		else
		{
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.Save ();
		}
		
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save ();
		}
		else
		{
			PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save ();
		}
				
		LoadingSplash.gameObject.SetActive (false);
		// GameObject.Find only returns active objects, so each named panel, button and lock must
		// be active in the scene when Start runs. Update hides them afterwards.
		Menu = GameObject.Find ("Menu");
		Setting = GameObject.Find ("Setting");
		Escape = GameObject.Find ("Escape");
		LevelS = GameObject.Find ("LevelS");
		L1 = GameObject.Find ("L1");
		L2 = GameObject.Find ("L2");
		L3 = GameObject.Find ("L3");
		L4 = GameObject.Find ("L4");
		L5 = GameObject.Find ("L5");
		L6 = GameObject.Find ("L6");
		L7 = GameObject.Find ("L7");
		L8 = GameObject.Find ("L8");
		L9 = GameObject.Find ("L9");
		Lock2 = GameObject.Find ("Lock2");
		Lock3 = GameObject.Find ("Lock3");
		Lock4 = GameObject.Find ("Lock4");
		Lock5 = GameObject.Find ("Lock5");
		Lock6 = GameObject.Find ("Lock6");
		Lock7 = GameObject.Find ("Lock7");
		Lock8 = GameObject.Find ("Lock8");
		Lock9 = GameObject.Find ("Lock9");

        AdsManager.Instance.HideBanner();
	}

	void Update()
	{
		// Labels are refreshed every frame from PlayerPrefs rather than when toggled, so a change
		// made by SoundOnOff appears on the next frame.
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			SoundsLabel.text = "Sound On";
			SoundsLabel.color = Color.green;
			SoundsLabel.fontSize = 26;

		} else if (PlayerPrefs.GetString ("SoundOn") == "False") {
			SoundsLabel.color = Color.black;
			SoundsLabel.text = "Sound Off";
			SoundsLabel.fontSize = 26;
		}

		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			MusicLabel.color = Color.green;
			MusicLabel.text = "Music On";
			MusicLabel.fontSize = 26;
			// With music on, the menu audio is muted only while the quit prompt is up. Example:
			// after No clears isEscape, this line unmutes it on the next frame.
			this.gameObject.GetComponent<AudioSource> ().mute = isEscape;
		} else if (PlayerPrefs.GetString ("MusicOn") == "False") {
			MusicLabel.color = Color.black;
			MusicLabel.text = "Music Off";
			MusicLabel.fontSize = 26;
			this.gameObject.GetComponent<AudioSource> ().mute = true;
		}

		// Holding or pressing Escape sets isEscape, which only No clears. The mute applies right
		// away, before the panel logic below switches to the quit prompt.
		if (Input.GetKey (KeyCode.Escape)) {
			isEscape = true;
			if (PlayerPrefs.GetString ("MusicOn") == "True") {
				this.gameObject.GetComponent<AudioSource> ().mute = true;
			}
			else if (PlayerPrefs.GetString ("MusicOn") == "False") {
				this.gameObject.GetComponent<AudioSource> ().mute = true;
			}
		}

		if (!isLoading) {
			// Example: after Settings then Back, isSetting is false. With isEscape and isLevelS
			// also false, the main menu panel returns.
			if (!isSetting && !isEscape && !isLevelS) {
				Menu.gameObject.SetActive (true);
				LevelS.gameObject.SetActive (false);
				Setting.gameObject.SetActive (false);
				Escape.gameObject.SetActive (false);
			} else if (isSetting) {
				Menu.gameObject.SetActive (false);
				LevelS.gameObject.SetActive (false);
				Setting.gameObject.SetActive (true);
				Escape.gameObject.SetActive (false);
			} else if (isEscape) {
				Menu.gameObject.SetActive (false);
				LevelS.gameObject.SetActive (false);
				Setting.gameObject.SetActive (false);
				Escape.gameObject.SetActive (true);
			} else if (isLevelS) {
				Menu.gameObject.SetActive (false);
				LevelS.gameObject.SetActive (true);
				Setting.gameObject.SetActive (false);
				Escape.gameObject.SetActive (false);
			}
		} else if (isLoading) {
			Menu.gameObject.SetActive (false);
			LevelS.gameObject.SetActive (false);
			Setting.gameObject.SetActive (false);
			Escape.gameObject.SetActive (false);
			LoadingSplash.gameObject.SetActive (true);
		}

		// A level counts as unlocked only when its PlayerPrefs int is exactly 1. A missing key
		// reads 0, so on first launch levels 2 to 9 show their lock overlay. L1 has no lock and is
		// never toggled here.
		if (PlayerPrefs.GetInt ("L2") == 1) {
			L2.gameObject.SetActive (true);
			Lock2.gameObject.SetActive (false);
		}
		else
		{
			L2.gameObject.SetActive (false);
			Lock2.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("L3") == 1) {
			L3.gameObject.SetActive (true);
			Lock3.gameObject.SetActive (false);
		}
		else
		{
			Lock3.gameObject.SetActive (true);
			L3.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L4") == 1) {
			L4.gameObject.SetActive (true);
			Lock4.gameObject.SetActive (false);
		}
		else
		{
			Lock4.gameObject.SetActive (true);
			L4.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L5") == 1) {
			L5.gameObject.SetActive (true);
			Lock5.gameObject.SetActive (false);
		}
		else
		{
			Lock5.gameObject.SetActive (true);
			L5.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L6") == 1) {
			L6.gameObject.SetActive (true);
			Lock6.gameObject.SetActive (false);
		}
		else
		{
			Lock6.gameObject.SetActive (true);
			L6.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L7") == 1) {
			L7.gameObject.SetActive (true);
			Lock7.gameObject.SetActive (false);
		}
		else
		{
			L7.gameObject.SetActive (false);
			Lock7.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("L8") == 1) {
			L8.gameObject.SetActive (true);
			Lock8.gameObject.SetActive (false);
		}
		else
		{
			Lock8.gameObject.SetActive (true);
			L8.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L9") == 1) {
			L9.gameObject.SetActive (true);
			Lock9.gameObject.SetActive (false);
		}
		else
		{
			Lock9.gameObject.SetActive (true);
			L9.gameObject.SetActive (false);
		}

	}

	public void Play()
	{
		isLevelS = true;
	}

	public void Settings()
	{
		isSetting = true;
	}

	public void Back()
	{
	    // The interstitial is requested on every Back press, before any flag changes. Back clears
	    // isSetting first and clears isLevelS only if settings was not open. It never clears
	    // isEscape.
	    AdsManager.Instance.ShowInterstitial();
        if (isSetting) {
			isSetting = false;
		}
		else if(isLevelS)
		{
			isLevelS = false;
		}
	}

	public void SoundOnOff()
	{
		// Because Start normalized the key, one of these two branches matches. The new value is
		// saved at once, so it persists even if the app quits before the next frame.
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save ();
		}else if (PlayerPrefs.GetString ("SoundOn") == "False") {
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.Save ();
		}
	}

	public void MusicOnOff()
	{
		// Mirrors SoundOnOff. Update reads the new value next frame to recolor MusicLabel and mute
		// or unmute the AudioSource.
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save ();
		}else if (PlayerPrefs.GetString ("MusicOn") == "False") {
			PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save ();
		}
	}

	public void Store()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=NORRETIA");
	}

	public void Rate()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.calsaria.deadly.dinosaur.hunting");
	}

	public void Yes()
	{
		// Yes and No answer the quit prompt that Update shows while isEscape is set.
		Application.Quit ();
	}

	public void No()
	{
        AdsManager.Instance.ShowInterstitial();
        // Clearing isEscape returns Update to whichever panel flag is still set, usually the main
        // menu.
        isEscape = false;
	}

	public void LevelOne()
	{
	    AdsManager.Instance.ShowInterstitial();
        // All nine level handlers follow the same steps and differ only in the LevelNo they store.
        LevelNo = 1;
		isLoading = true;
		// The async operation is not kept, so its progress is not tracked. The splash shown
		// through isLoading covers the wait until the scene switches.
		Application.LoadLevelAsync(2);
	}

	public void LevelTwo()
	{
	    AdsManager.Instance.ShowInterstitial();
        LevelNo = 2;
		isLoading = true;
		Application.LoadLevelAsync(2);
	}
	public void LevelThree()
	{
	    AdsManager.Instance.ShowInterstitial();
	    LevelNo = 3;
		isLoading = true;
		Application.LoadLevelAsync(2);
	}
	public void LevelFour()
	{
	    AdsManager.Instance.ShowInterstitial();
        LevelNo = 4;
		isLoading = true;
		Application.LoadLevelAsync(2);
	}
	public void LevelFive()
	{
	    AdsManager.Instance.ShowInterstitial();
        LevelNo = 5;
		isLoading = true;
		Application.LoadLevelAsync(2);
	}
	public void LevelSix()
	{
	    AdsManager.Instance.ShowInterstitial();
        LevelNo = 6;
		isLoading = true;
		Application.LoadLevelAsync(2);
	}
	public void LevelSeven()
	{
	    AdsManager.Instance.ShowInterstitial();
        LevelNo = 7;
		isLoading = true;
		Application.LoadLevelAsync(2);
	}
	public void LevelEight()
	{
	    AdsManager.Instance.ShowInterstitial();
        LevelNo = 8;
		isLoading = true;
		Application.LoadLevelAsync(2);
	}
	public void LevelNine()
	{
	    AdsManager.Instance.ShowInterstitial();
        // Like the other handlers, this can run while a previous load is already pending, since
        // nothing here checks isLoading first.
        LevelNo = 9;
		isLoading = true;
		Application.LoadLevelAsync(2);
	}
}
