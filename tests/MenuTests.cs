/*
 * Drives the menu level as its own process. Tests that pass one temp folder to two runs check that
 * settings written to PlayerPrefs.txt in the working folder carry into the next start.
 */
using Xunit;

// Level 0, played from the start.
public class MenuTests
{
	const string Music = "tap 372 372", Sound = "tap 248 372";

	/// <summary>
	/// Distance from the origin of the position in a find line's first three numbers; the orbit
	/// starts at 12.5.
	/// </summary>
	static float Distance(string findLine)
	{
		var n = Game.Numbers(findLine);
		return MathF.Sqrt(n[0] * n[0] + n[1] * n[1] + n[2] * n[2]);
	}

	[Fact]
	public void StartShowsTitleAndButtonsSavesSettingsAndShowsAnAd()
	{
		// A fresh folder holds no saved settings, so the run writes both as on.
		var folder = Directory.CreateTempSubdirectory("heli").FullName;
		var output = Game.Run("screen", folder);
		foreach (var item in new[] { "texture texTitle", "button missionBtn", "button musicOn", "button texSoundOn", "button texApp", "button texShare" })
			Assert.Contains(item, output);
		// Loading and showing the ad print as two adjacent lines.
		Assert.Contains("ad StartApp loadAd\nad StartApp showAd", output);
		Assert.Equal(new[] { "MusicOn=True", "SoundOn=True" }, File.ReadAllLines(Path.Combine(folder, "PlayerPrefs.txt")));
	}

	[Fact]
	public void MusicButtonTurnsMusicOffAndBackAndIsKept()
	{
		var folder = Directory.CreateTempSubdirectory("heli").FullName;
		var output = Game.Run(Music + "; wait 0.1; screen; find MenuAudio", folder);
		Assert.Contains("button musicOff", output);
		Assert.Contains("MenuAudio inactive", output);
		// In the same folder the next start shows music off and silent, and one tap turns it on
		// and saves True.
		output = Game.Run("screen; find MenuAudio; " + Music + "; wait 0.1; find MenuAudio", folder);
		Assert.Contains("button musicOff", output);
		Assert.Equal(new[] { "inactive", "active" }, Game.Lines(output, "MenuAudio").Select(l => l.Split(' ')[1]));
		Assert.Contains("MusicOn=True", File.ReadAllText(Path.Combine(folder, "PlayerPrefs.txt")));
	}

	[Fact]
	public void SoundButtonTurnsSoundOffAndBackAndIsKept()
	{
		var folder = Directory.CreateTempSubdirectory("heli").FullName;
		Game.Run(Sound, folder);
		Assert.Contains("SoundOn=False", File.ReadAllText(Path.Combine(folder, "PlayerPrefs.txt")));
		var output = Game.Run("screen; " + Sound + "; wait 0.1; screen", folder);
		// Only the first two words are kept, which drops the button's rectangle numbers.
		Assert.Equal(new[] { "button texSoundOff", "button texSoundOn" }, Game.Lines(output, "button texSound").Select(l => string.Join(' ', l.Split(' ').Take(2))));
		Assert.Contains("SoundOn=True", File.ReadAllText(Path.Combine(folder, "PlayerPrefs.txt")));
	}

	[Fact]
	public void MissionButtonLoadsTheBattle()
	{
		Assert.Contains("level 1", Game.Run("tap 624 366"));
	}

	[Fact]
	public void MoreAppsButtonOpensTheStorePage()
	{
		Assert.Contains("url https://play.google.com/store/apps/developer?id=LorleRix", Game.Run("tap 92 372"));
	}

	[Fact]
	public void BackKeyOpensTheQuitDialogWhereNoClosesItAndQuitEnds()
	{
		// Escape opens the quit dialog and two camera reads 1 s apart show the orbit stopped. No
		// at 532,319 closes it, then Escape and Quit at 260,319 end the game.
		var output = Game.Run("key escape; screen; find Main Camera; wait 1; find Main Camera; tap 532 319; wait 0.1; screen; key escape; tap 260 319; screen");
		var dialog = output.Substring(output.IndexOf("texture texTitle"));
		Assert.Contains("texture texQuit", dialog);
		Assert.Contains("button no", dialog);
		// Leaving out the start-up ad, two more show during this script.
		Assert.Equal(2, Game.Lines(output, "ad StartApp showAd").Length - 1);
		var camera = Game.Lines(output, "Main Camera");
		Assert.Equal(camera[0], camera[1]);
		// The run ends with quit, so the last title line belongs to the screen after No.
		var afterNo = output.Substring(output.LastIndexOf("texture texTitle"));
		Assert.Contains("button missionBtn", afterNo);
		Assert.EndsWith("quit\n", output);
	}

	[Fact]
	public void CameraOrbitsTheHeliAndAPinchZoomsWithinTenToFifteen()
	{
		// Five spreads of two fingers moving 100 px apart zoom in to the limit of 10, and five
		// squeezes go back out to 15.
		var spread = string.Concat(Enumerable.Repeat("drag 300 200 -50 0 500 200 50 0; ", 5));
		var squeeze = string.Concat(Enumerable.Repeat("drag 350 200 50 0 450 200 -50 0; ", 5));
		var camera = Game.Lines(Game.Run("find Main Camera; wait 1; find Main Camera; " + spread + "find Main Camera; " + squeeze + "find Main Camera"), "Main Camera");
		Assert.NotEqual(Game.Numbers(camera[0])[0], Game.Numbers(camera[1])[0]);
		Assert.Equal(12.5f, Distance(camera[1]), 1);
		Assert.Equal(10f, Distance(camera[2]), 1);
		Assert.Equal(15f, Distance(camera[3]), 1);
	}

	[Fact]
	public void HeliFansTurn()
	{
		var output = Game.Run("find backFan; find topFan; wait 0.1; find backFan; find topFan");
		foreach (var fan in new[] { Game.Lines(output, "backFan"), Game.Lines(output, "topFan") })
			Assert.NotEqual(fan[0], fan[1]);
	}

	[Fact]
	public void ShowAdsButtonDrawsClickOnlyWhenTapped()
	{
		// 150,150 falls inside the Show Ads rectangle and 600,100 outside it, so only one click
		// label appears.
		var output = Game.Run("tap 150 150; screen; tap 600 100; screen");
		Assert.Single(Game.Lines(output, "label click"));
		Assert.EndsWith("button Show Ads 50 50 200 200\n", output);
	}
}
