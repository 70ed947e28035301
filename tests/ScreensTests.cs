/*
 * Checks each scene by feeding typed commands through Play.Run and reading back what is printed,
 * object positions, the GUI.drawn records and the stored prefs. Prefs are static and persisted, so
 * a test sets what it needs, such as music, before loading a scene. Some tests call Example.Run
 * directly to see its return value.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Play;

public class ScreensTests
{
	static void SetMusic(int music)
	{
		prefsController.getPrefs();
		prefsController.music = music;
		prefsController.savePrefs();
	}

	[Fact]
	public void HomeIntroFansTheCardsOutAndPlaysTheThemeOnlyWhenMusicIsOn()
	{
		// With music 0 the theme plays; setting 1 below leaves it out.
		SetMusic(0);
		string output = Run("load home", "wait 4");
		// The regex collects every printed sound name in order, so the whole sequence is checked,
		// not just its members.
		Assert.Equal("makla dialog seven_golds one_swords shuffle rondaTheme", string.Join(" ", Regex.Matches(output, @"sound (\w+)").Select(m => m.Groups[1].Value)));
		Near(-0.17f, At("card_clubs_1").x);
		Near(0.16f, At("card_swords_1").x);
		Near(190, GameObject.Find("card_swords_1").transform.eulerAngles.y);
		Near(8.85f, At("Main Camera").y);
		Near(0.03f, GameObject.Find("3dTextCasino").transform.localScale.x);
		Near(1, At("3dTextProVersion").y);

		SetMusic(1);
		Assert.DoesNotContain("rondaTheme", Run("load home", "wait 4"));
	}

	[Fact]
	public void HomeButtonsLoadHelpMainAndOptionsOrQuit()
	{
		foreach ((int x, string scene) in new[] { (125, "help"), (375, "main"), (625, "options") })
			Assert.Contains("sound click\nscene " + scene, Run("load home", "click " + x + " 1235"));
		Run("load home");
		// The fourth button loads no scene, and Example.Run returns false for it.
		Assert.False(Example.Run("click 875 1235"));
	}

	[Fact]
	public void HomeCardLetGoSnapsBackAndPlaysItsSound()
	{
		Run("load home", "wait 4");
		Vector3 fanned = At("card_golds_1");
		// Letting the card go away from its fanned spot must still return it there.
		Assert.Contains("sound seven_golds", Run("drag card_golds_1 0.2 0.5"));
		Assert.Equal(fanned, At("card_golds_1"));
	}

	[Fact]
	public void HelpShowsTheRulesAndItsReturnButtonLoadsHome()
	{
		Run("load help", "wait 0.1");
		Assert.Contains("Derniere main", GUI.drawn[0]);
		Assert.Contains("sound click\nscene home", Run("click 400 1130"));
	}

	[Fact]
	public void OptionsAreSavedCutToTheirLimitsAndShownAgain()
	{
		// Thirty characters are typed into the name field, but only 25 are kept.
		Run("load home", "load options", "click 600 480", "type " + new string('n', 30), "click 550 600", "click 750 740", "click 750 870", "click 750 1000");
		Assert.Contains("scene home", Run("click 500 1180"));
		// Clearing nom first proves that the value read back comes from storage and not from the
		// static field.
		prefsController.nom = null;
		prefsController.getPrefs();
		Assert.Equal((new string('n', 25), 0, 2, 1, 1), (prefsController.nom, prefsController.voix, prefsController.niveau, prefsController.partieDe, prefsController.music));
		Run("load options", "wait 0.1");
		Assert.Equal(new[] { "field \"" + new string('n', 25) + "\"", "grid F|M = F", "grid 1|2|3 = 3", "grid 21|41 = 41", "grid Oui|Non = Non" }, GUI.drawn.Where(c => !c.StartsWith("label") && !c.StartsWith("button")));

		// With an empty version string, the level grid offers only the choice 1.
		prefsController.rondaVersion = "";
		prefsController.savePrefs();
		Run("load options", "wait 0.1");
		Assert.Contains(GUI.drawn, c => c.StartsWith("grid 1 ="));
	}

	[Fact]
	public void BannerShowsOnHomeUntilQuitAndInterstitialOnEachMainStart()
	{
		Run("load home");
		Assert.Contains("defaultBanner", admob.Admob.banners);
		Run("quit");
		Assert.Empty(admob.Admob.banners);
		Assert.Contains("admob interstitial", Run("load main"));
	}

	[Fact]
	public void SpotLightWigglesAroundItsFirstPosition()
	{
		Run("load main");
		Vector3 first = At("Spotlight");
		for (int i = 0; i < 10; i++)
		{
			Run("wait 0.7");
			Vector3 now = At("Spotlight");
			// Each offset on x and z stays between 0 and 0.2, yet x never returns to its first
			// value.
			Assert.InRange(now.x - first.x, 0, 0.2f);
			Assert.InRange(now.z - first.z, 0, 0.2f);
			Assert.NotEqual(first.x, now.x);
		}
	}
}
