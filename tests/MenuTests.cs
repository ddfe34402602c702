/*
 * Drives the menu through Player the way the program does: each test writes a prefs file, rebuilds
 * the scene, sends Start, then clicks commands and compares the line each frame reports. That line
 * lists the active panels, adds the level buttons while LevelS is active, and ends with both
 * labels and the music state. Console output is captured so printed analytics, ads, URL and scene
 * lines can be checked too.
 */
using System.IO;
using UnityEngine;
using Xunit;

// One class, so the tests share the engine's statics one at a time.
public class MenuTests
{
	/// <summary>
	/// The constructor sends all console output here, so output.ToString() holds every line printed
	/// since the test began.
	/// </summary>
	StringWriter output = new StringWriter();
	MenuManager menu;

	public MenuTests()
	{
		System.Console.SetOut(output);
	}

	/// <summary>
	/// The file is written first because PlayerPrefs.Load reads it only once; Player.Load then
	/// clears the scene and rebuilds it with every object active.
	/// </summary>
	void Load(string prefs)
	{
		File.WriteAllText("prefs.txt", prefs);
		PlayerPrefs.Load("prefs.txt");
		menu = Player.Load();
	}

	string Open(string prefs)
	{
		Load(prefs);
		// Sends Start, then one Update, and returns that first frame's line.
		return Player.Open(menu);
	}

	string Click(string command)
	{
		return Player.Click(menu, command);
	}

	[Fact]
	public void OpeningTheMenuTurnsMissingSettingsOnAndShowsTheMainMenu()
	{
		Assert.Equal("Menu | Sound On, green | Music On, green | music playing", Open(""));
		Assert.Equal(new[] { "SoundOn=True", "MusicOn=True" }, File.ReadAllLines("prefs.txt"));
		Assert.Contains("Analytics: screen Menu", output.ToString());
		Assert.Contains("Ads: hide banner", output.ToString());
		Open("MusicOn=False\nSoundOn=False");
		// With both keys already in the file, they are expected back in the order they were read.
		Assert.Equal(new[] { "MusicOn=False", "SoundOn=False" }, File.ReadAllLines("prefs.txt"));
	}

	[Fact]
	public void PlayShowsUnlockedLevelsAndLocksTheRest()
	{
		// GetInt turns "yes" into 0 because int.TryParse fails, so level 4 shows as Lock4; L1
		// appears with no key at all.
		Open("L2=1\nL4=yes\nL9=1");
		Assert.Equal("LevelS L1 L2 Lock3 Lock4 Lock5 Lock6 Lock7 Lock8 L9 | Sound On, green | Music On, green | music playing", Click("Play"));
	}

	[Fact]
	public void SettingsThenBackReturnsToTheMainMenuAfterAnInterstitial()
	{
		Open("");
		Assert.StartsWith("Setting |", Click("Settings"));
		Assert.StartsWith("Menu |", Click("Back"));
		Assert.Contains("Ads: interstitial", output.ToString());
	}

	[Fact]
	public void SoundOnOffTogglesAndSaves()
	{
		Open("");
		Assert.Contains("| Sound Off, black |", Click("SoundOnOff"));
		Assert.Contains("SoundOn=False", File.ReadAllLines("prefs.txt"));
		Assert.Contains("| Sound On, green |", Click("SoundOnOff"));
	}

	[Fact]
	public void MusicOnOffMutesAndSaves()
	{
		Open("");
		Assert.EndsWith("| Music Off, black | music muted", Click("MusicOnOff"));
		Assert.Contains("MusicOn=False", File.ReadAllLines("prefs.txt"));
	}

	[Fact]
	public void EscapeShowsTheQuitDialog()
	{
		Open("");
		// Input.held is cleared after each Update, so Escape counts for this frame only.
		Assert.Equal("Escape | Sound On, green | Music On, green | music muted", Click("Escape"));
		Assert.Equal("Menu | Sound On, green | Music On, green | music playing", Click("No"));
		Assert.Contains("Ads: interstitial", output.ToString());
		Click("Escape");
		Assert.Equal("Escape | Sound On, green | Music On, green | music muted", Click("Yes"));
		Assert.True(Application.quit);
	}

	[Fact]
	public void StoreAndRateOpenTheStorePages()
	{
		Open("");
		Click("Store");
		Assert.StartsWith("https://play.google.com/store/apps/developer?id=", Application.url);
		Click("Rate");
		Assert.StartsWith("https://play.google.com/store/apps/details?id=", Application.url);
	}

	[Fact]
	public void ALevelButtonLoadsTheLevelScene()
	{
		Open("");
		Assert.StartsWith("LoadingSplash |", Click("LevelSeven"));
		Assert.Equal(7, MenuManager.LevelNo);
		Assert.Contains("Ads: interstitial", output.ToString());
		// The expected scene index is 2, while the level number chosen is 7.
		Assert.Equal(2, Application.level);
	}

	[Fact]
	public void SettingsBeatsTheQuitDialogWhichBeatsLevelSelectAndLoadingBeatsAll()
	{
		Open("");
		Click("Play");
		Assert.StartsWith("Escape |", Click("Escape"));
		Assert.StartsWith("Setting |", Click("Settings"));
		Assert.StartsWith("LoadingSplash |", Click("LevelOne"));
	}

	[Fact]
	public void BackLeavesSettingsBeforeLevelSelect()
	{
		Open("");
		Click("Play");
		Click("Settings");
		Assert.StartsWith("LevelS ", Click("Back"));
		Assert.StartsWith("Menu |", Click("Back"));
	}

	[Fact]
	public void NoAnalyticsObjectLogsNothing()
	{
		Load("");
		// Cleared after the scene is built, so Start finds no analytics instance.
		GoogleAnalytics.instance = null;
		Assert.StartsWith("Menu |", Player.Open(menu));
		Assert.DoesNotContain("Analytics", output.ToString());
	}

	[Fact]
	public void OnlyButtonHandlersAreCommands()
	{
		Open("");
		// Start is non-public, and Click looks up only public methods declared on MenuManager, so
		// it gets no handler.
		Assert.Equal("No handler Start", Click("Start"));
	}
}
