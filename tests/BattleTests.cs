/*
 * Drives the battle level as its own game process: each test taps the mission button through
 * Game.Battle, feeds a script of taps, drags, holds, waits and finds, and checks the printed
 * lines. Aiming at a helicopter needs its position, so AimAtHeli first replays the same script
 * prefix in a separate run to read the camera and helicopter. That drag only fits if the game
 * plays a script the same way each time. The wave test instead keeps one Session open and aims
 * from each reply.
 */
using Xunit;

// Level 1, played from the start: the mission button, then commands.
public class BattleTests
{
	/// <summary>
	/// Takes the state word that follows the name on each matching line, in output order. Cutting
	/// the name by its length, rather than splitting on spaces, lets names with spaces such as
	/// Detailed Smoke work, and the trailing space keeps out longer names with the same start.
	/// </summary>
	static string[] States(string output, string name)
	{
		return Game.Lines(output, name + " ").Select(l => l.Substring(name.Length + 1).Split(' ')[0]).ToArray();
	}

	// The drag that aims at the first active wave helicopter after the given commands.
	static string AimAtHeli(string commands)
	{
		return AimAtHeliSeen(Game.Run(commands + "; find Main Camera; find Apache(Clone)"));
	}

	// The drag that aims at the first active wave helicopter in an output of `find Main Camera` and `find Apache(Clone)`.
	static string AimAtHeliSeen(string output)
	{
		// With no active helicopter the [0] index throws, so callers must aim only while one is
		// up.
		return Game.Aim(Game.Lines(output, "Main Camera")[0], Game.Numbers(Game.Lines(output, "Apache(Clone) active")[0]));
	}

	[Fact]
	public void HudShowsCrosshairHealthBarAndButtons()
	{
		var output = Game.Run(Game.Battle + "; screen");
		foreach (var item in new[] { "texture targetPointer", "texture clockFG", "texture clockBG", "texture texFire", "button texRL", "button texSecGun", "button texPause" })
			Assert.Contains(item, output);
		Assert.Contains("ad LeadBolt initialize", output);
	}

	[Fact]
	public void DragTurnsTheCameraWithItsPitchHeldWithinTwentyDegrees()
	{
		// Two pixels of drag turn the camera one degree: 60 px across gives yaw 30. A dy of −400
		// would tilt 200 degrees but stops at 340 (−20 wrapped), and a following +900 stops at 20.
		// Skip(3) drops the position ahead of the Euler angles.
		var camera = Game.Lines(Game.Run(Game.Battle + "; drag 300 240 60 0; find Main Camera; drag 300 240 0 -400; find Main Camera; drag 300 240 0 900; find Main Camera"), "Main Camera");
		Assert.Equal(new[] { 0f, 30f, 0f }, Game.Numbers(camera[0]).Skip(3));
		Assert.Equal(340, Game.Numbers(camera[1])[3], 1);
		Assert.Equal(20, Game.Numbers(camera[2])[3], 1);
	}

	[Fact]
	public void HeldFireButtonFiresAtTheFireClipsRateAndHitsNothingInTheOpen()
	{
		// Holding fire for 1.9 s must give 15 shot sounds. The finds run as the hold ends, and
		// wait 0.2 lets the last clip finish before the weapons are read.
		var output = Game.Run(Game.Battle + "; hold 738 380 1.9; find Flame(Clone); find GunBullet(Clone); find Metal(Clone); find Wood(Clone); find Dust(Clone); wait 0.2; find Weapons");
		Assert.Equal(15, Game.Lines(output, "sound FireSound").Length);
		Assert.Equal(2, Game.Lines(output, "Flame(Clone) active").Length);
		Assert.Equal(16, Game.Lines(output, "GunBullet(Clone) active").Length);
		Assert.Empty(Game.Lines(output, "Metal").Concat(Game.Lines(output, "Wood")).Concat(Game.Lines(output, "Dust")));
		// Each shot lifts the weapons; once the clip ends they are back at the camera's height.
		Assert.Equal(2, Game.Numbers(Game.Lines(output, "Weapons")[0])[1]);
	}

	[Fact]
	public void GunHitsLowerAHelicoptersPowerToSmokeFireAndDown()
	{
		// After 4.2 s the first helicopter is up; the same prefix goes to AimAtHeli so its replay
		// ends at the same moment.
		var start = Game.Battle + "; wait 4.2";
		// Fire is held for 0.1, 0.1, 0.4 and 0.7 s with finds between, so effects are read after
		// 0.1, 0.2, 0.6 and 1.3 s of hits.
		var output = Game.Run(start + "; " + AimAtHeli(start) + "; hold 738 380 0.1; find Detailed Smoke; hold 738 380 0.1; find Detailed Smoke; find Fire1; hold 738 380 0.4; find Fire1; find Apache(Clone); hold 738 380 0.7; find Apache(Clone); find Explosion(Clone)");
		var smoke = States(output, "Detailed Smoke");
		var fire = States(output, "Fire1");
		var heli = States(output, "Apache(Clone)");
		// Each pair takes one object from two finds, 16 lines apart for smoke and fire and 15 for
		// helicopters. Smoke starts between 0.1 and 0.2 s of hits, fire between 0.2 and 0.6 s, and
		// the helicopter is down by 1.3 s.
		Assert.Equal(new[] { "inactive", "active" }, new[] { smoke[1], smoke[17] });
		Assert.Equal(new[] { "inactive", "active" }, new[] { fire[1], fire[17] });
		Assert.Equal(new[] { "active", "inactive" }, new[] { heli[0], heli[15] });
		Assert.Single(Game.Lines(output, "Explosion(Clone) active"));
		Assert.Single(Game.Lines(output, "sound Bomb"));
	}

	[Fact]
	public void GunHitsRestoreHealthKillTheSoldierAndMarkTheScenery()
	{
		var output = Game.Run(Game.Battle + "; wait 3.5; screen; drag 300 240 120 0; " + Game.Fire + "; screen; find Health; wait 0.3; drag 300 240 -240 0; " + Game.Fire + "; find enemy3; wait 2.6; find enemy3; "
			+ "drag 300 240 60 0; " + Game.Fire + "; find Wood(Clone); wait 0.3; drag 300 240 120 0; " + Game.Fire + "; find Metal(Clone); wait 0.3; drag 300 240 -60 40; " + Game.Fire + "; find Dust(Clone)");
		// The third number of the clockFG bar is below 120 after 3.5 s of battle and 132.5 after
		// the first shot hits the Health object.
		var bars = Game.Lines(output, "texture clockFG").Select(l => Game.Numbers(l)[2]).ToArray();
		Assert.True(bars[0] < 120);
		Assert.Equal(132.5f, bars[1], 1);
		Assert.Equal(new[] { "inactive" }, States(output, "Health"));
		// Two finds of enemy3 give one line, so 2.6 s after the hit the second find no longer sees
		// the soldier.
		Assert.Equal(new[] { "active" }, States(output, "enemy3"));
		foreach (var effect in new[] { "Wood(Clone)", "Metal(Clone)", "Dust(Clone)" })
			Assert.Equal(new[] { "active" }, States(output, effect));
		Assert.Contains("sound metalSound", output);
	}

	[Fact]
	public void RocketLauncherDownsAHelicopterWithOneRocketAndReloads()
	{
		var start = Game.Battle + "; wait 4.2";
		// A gun shot at the ground while the rocket is on its way leaves the ground in place.
		var output = Game.Run(start + "; " + AimAtHeli(start) + "; " + Game.Rockets + "; find GunMachine; find RL; " + Game.Fire + "; " + Game.Fire
			+ "; find rlRocket; " + Game.Gun + "; drag 300 240 0 60; " + Game.Fire + "; wait 0.6; find Apache(Clone); find Ground; wait 0.5; find rlRocket; " + Game.Gun + "; find GunMachine; find RL");
		Assert.Equal(new[] { "inactive", "active" }, States(output, "GunMachine"));
		Assert.Equal(new[] { "active", "inactive" }, States(output, "RL"));
		// The second Fire tap, right after the first, launches nothing.
		Assert.Single(Game.Lines(output, "sound RLFireSound"));
		Assert.Equal("inactive", States(output, "Apache(Clone)")[0]);
		// The gun shot 30 degrees lower leaves Ground active.
		Assert.Equal(new[] { "active" }, States(output, "Ground"));
		Assert.Single(Game.Lines(output, "sound Bomb"));
		// The launcher's rocket hides on launch and is back by the last find, over 1.1 s later.
		Assert.Equal(new[] { "inactive", "active" }, States(output, "rlRocket"));
	}

	[Fact]
	public void RocketLauncherHoldsTwoRocketsThenClicksEmptyAndCannotBeChosen()
	{
		// Two rockets 1.1 s apart both launch and the third tap clicks empty; with none left, the
		// rocket button after Game.Gun leaves the launcher hidden.
		var output = Game.Run(Game.Battle + "; " + Game.Rockets + "; " + Game.Fire + "; wait 1.1; " + Game.Fire + "; wait 1.1; " + Game.Fire
			+ "; find rlRocket; " + Game.Gun + "; " + Game.Rockets + "; find RL");
		Assert.Equal(2, Game.Lines(output, "sound RLFireSound").Length);
		Assert.Single(Game.Lines(output, "sound EmptyBurstSound"));
		Assert.Equal(new[] { "inactive", "inactive" }, States(output, "rlRocket").Concat(States(output, "RL")));
	}

	[Fact]
	public void WavesGrowFromOneToFiveHelicoptersAndThenRepeat()
	{
		// The two rockets first put the two mini tanks out of the fight; the gun, aimed anew before each shot, downs the helicopters.
		using var game = new Game.Session();
		// Aims at the first active helicopter that the last reply showed, holds fire one shot long, and shows the helicopters again.
		string Shoot(string seen) => game.Send(AimAtHeliSeen(seen) + "; hold 738 380 0.1; find Apache(Clone)");
		// The two rockets go 180 and then 90 degrees round. Every Send reply ends with a Main
		// Camera line, which AimAtHeliSeen needs beside the helicopter lines.
		var seen = game.Send(Game.Battle + "; " + Game.Rockets + "; drag 300 240 360 5; " + Game.Fire + "; wait 1.1; drag 300 240 180 0; " + Game.Fire + "; wait 1.1; " + Game.Gun + "; find Apache(Clone)");
		for (int wave = 1; wave <= 5; wave++)
		{
			Assert.Equal(wave, Game.Lines(seen, "Apache(Clone) active").Length);
			// Shooting stops once no helicopter is active, since aiming needs one, or after 30
			// shots per helicopter so that misses cannot loop forever.
			for (int shot = 0; shot < 30 * wave && Game.Lines(seen, "Apache(Clone) active").Length > 0; shot++)
				seen = Shoot(seen);
			var box = game.Send("wait 1; screen");
			Assert.Contains("label Wave " + (wave + 1), box);
			Assert.Contains("label Tap to Continue", box);
			Assert.DoesNotContain("texture texFire", box);
			// After wave 5 no find is sent, because the next Send reads the helicopters itself.
			seen = game.Send("wait 1; tap 400 240" + (wave < 5 ? "; wait 0.1; find Apache(Clone)" : ""));
		}
		var output = game.Send("find Apache(Clone); wait 0.1; find Apache(Clone)");
		// The five lines after the first seven must lie on an arc of radius 110 at height 25, from
		// −40 to 40 degrees in 20-degree steps. For i = 0 that gives x = 110·sin(−40°) ≈ −70.71
		// and z ≈ 84.26.
		var again = Game.Lines(output, "Apache(Clone)").Skip(7).Take(5).Select(Game.Numbers).ToArray();
		for (int i = 0; i < 5; i++)
			Assert.Equal(new[] { 110 * MathF.Sin((-40 + 20 * i) * MathF.PI / 180), 25, 110 * MathF.Cos((-40 + 20 * i) * MathF.PI / 180) }, again[i].Take(3), (a, b) => MathF.Abs(a - b) < 0.01f);
		Assert.Equal(5, Game.Lines(output, "Apache(Clone) active").Length);
		// Wave 5's helicopters come back at full power, so ten gun hits down one again.
		for (int shot = 0; shot < 10; shot++)
			output = Shoot(output);
		Assert.Equal(4, Game.Lines(output, "Apache(Clone) active").Length);
	}

	[Fact]
	public void AHelicopterStopsLongerAtEachLaterSpawnPoint()
	{
		// The first stop lasts until its stop time, 2 to 3 s; each later one waits 3 s more before that.
		var places = Game.Lines(Game.Run(Game.Battle + string.Concat(Enumerable.Repeat("; wait 0.5; find Apache(Clone)", 36))), "Apache(Clone) active").Select(l => string.Join(' ', Game.Numbers(l).Take(3))).ToArray();
		int longest = 0;
		// still counts samples in a row equal to the one before, and longest keeps the largest
		// run: ten equal neighbours mean 5 s at one spot.
		for (int i = 1, still = 0; i < places.Length; i++)
			longest = Math.Max(longest, still = places[i] == places[i - 1] ? still + 1 : 0);
		// The range 4.5 to 6 s allows for half-second sampling around a 5 to 6 s stop.
		Assert.InRange(longest * 0.5, 4.5, 6);
	}

	[Fact]
	public void HelicoptersSpinTheirFansAndFlashAndSoundTheirGunsOnlyWhileTheyFire()
	{
		// Paused, the helicopters hold still and their guns fall silent while their fans go on turning.
		var output = Game.Run(Game.Battle + "; wait 3; find muzzleFlash; find HeliGunSound; " + Game.Pause + "; find backFan; wait 0.1; find backFan; tap 408 228; wait 1.3; find muzzleFlash; find HeliGunSound"
			+ "; wait 1; find muzzleFlash; " + Game.Pause + "; wait 0.1; find HeliGunSound");
		var flash = States(output, "muzzleFlash");
		var sound = States(output, "HeliGunSound");
		// Each find prints 17 lines. None is active at 3 s, and indexes 18 and 35 pick the same
		// object in the second and third readings.
		Assert.DoesNotContain("active", flash.Take(17).Concat(sound.Take(17)));
		Assert.Equal(new[] { "active", "active" }, new[] { flash[18], sound[18] });
		// Sound index 35 comes from the find taken while paused, and the flash was read just
		// before pausing.
		Assert.Equal(new[] { "active", "inactive" }, new[] { flash[35], sound[35] });
		var fans = Game.Lines(output, "backFan");
		Assert.NotEqual(fans[1], fans[18]);
	}

	[Fact]
	public void PauseStopsTheGameUntilResumedAndOffersRestartAndMenu()
	{
		// Escape pauses like the pause button, so the paused background shows twice; the last tap,
		// Restart, loads level 1 again.
		var output = Game.Run(Game.Battle + "; wait 3; " + Game.Pause + "; screen; find Apache(Clone); wait 1; find Apache(Clone); tap 408 228; wait 0.5; find Apache(Clone); key escape; screen; tap 292 310");
		foreach (var item in new[] { "texture game-paused-bg", "button texResume", "button texRestart", "button texMenu" })
			Assert.Contains(item, output);
		var heli = Game.Lines(output, "Apache(Clone) active");
		Assert.Equal(heli[0], heli[1]);
		Assert.NotEqual(heli[1], heli[2]);
		Assert.Equal(2, Game.Lines(output, "texture game-paused-bg").Length);
		Assert.Equal(2, Game.Lines(output, "level 1").Length);
		// Menu at 508,310 gives the second level 0 line, after the one at start.
		Assert.Equal(2, Game.Lines(Game.Run(Game.Battle + "; " + Game.Pause + "; tap 508 310"), "level 0").Length);
	}

	[Fact]
	public void GameOverHidesTheWeaponsAndOffersRestartAndMenu()
	{
		// Sixty seconds without fighting back end the game. Restart and Menu sit at y 270 here,
		// not 310 as on the pause screen.
		var over = Game.Battle + "; wait 60; screen; find GunMachine; find RL";
		var output = Game.Run(over + "; tap 292 270");
		foreach (var item in new[] { "texture game-over-bg", "button texRestart", "button texMenu" })
			Assert.Contains(item, output);
		Assert.Equal(new[] { "inactive", "inactive" }, States(output, "GunMachine").Concat(States(output, "RL")));
		Assert.Equal(2, Game.Lines(output, "level 1").Length);
		Assert.Equal(2, Game.Lines(Game.Run(over + "; tap 508 270"), "level 0").Length);
	}

	[Fact]
	public void WithSoundOffTheBattleIsSilent()
	{
		// The first tap is the menu's sound button, so sound is off before the battle starts.
		var start = "tap 248 372; " + Game.Battle + "; drag 300 240 60 0; " + Game.Fire + "; find Metal(Clone); wait 4.2";
		var output = Game.Run(start + "; hold 738 380 1; " + AimAtHeli(start + "; hold 738 380 1") + "; " + Game.Rockets + "; " + Game.Fire + "; wait 1; find HeliGunSound; find Apache(Clone)");
		Assert.Equal(new[] { "active" }, States(output, "Metal(Clone)"));
		// No sound line may appear at all, and the helicopter gun's sound object must never turn
		// active.
		Assert.DoesNotContain("sound ", output);
		Assert.DoesNotContain("active", States(output, "HeliGunSound"));
		Assert.Equal("inactive", States(output, "Apache(Clone)")[0]);
	}
}
