/*
 * Each test runs a script of the example's commands through Game.Run, then checks the printed
 * find, screen and sound lines, which it reads with Game.Lines and Game.Numbers.
 */
using Xunit;

// The battle's other actors: the mini tanks and their bullets, the rocket's collision, the
// background helicopter and folowHeli.
public class ActorTests
{
	[Fact]
	public void MiniTanksTurnToThePlayerAndFireBurstsOfFifteenThenRest()
	{
		// wait 0.033 rounds to one frame (0.033 × 30 ≈ 0.99), so each of the 200 rounds is one
		// frame followed by the two finds.
		var output = Game.Run("tap 624 366" + string.Concat(Enumerable.Repeat("; wait 0.033; find MiniTank; find TankBullet(Clone)", 200)));
		int frame = 0;
		var shots = new[] { new List<int>(), new List<int>() };
		foreach (var line in Game.Lines(output, ""))
		{
			var n = Game.Numbers(line);
			// Each round prints one line per tank, so counting only the x = 0 tank's line advances
			// the frame count once per round.
			if (line.StartsWith("MiniTank") && n[0] == 0)
				frame++;
			else if (line.StartsWith("TankBullet") && (n[0] == 0 && n[2] == -25 || n[0] == -25 && n[2] == 0))
				shots[n[0] == 0 ? 0 : 1].Add(frame);
		}
		foreach (var tank in shots)
		{
			var gaps = tank.Zip(tank.Skip(1), (a, b) => b - a).ToArray();
			// At 30 frames a second, the first 14 gaps are 6 to 8 frames (0.2 to 0.27 s), so a
			// burst holds 15 shots; the rest after it is 60 to 100 frames (2 to 3.3 s).
			Assert.All(gaps.Take(14), gap => Assert.InRange(gap, 6, 8));
			Assert.InRange(gaps[14], 60, 100);
		}
		// Index 4 is the euler y angle. The tank at z -25 ends at 180 and the one at x -25 ends at
		// 270.
		var tanks = Game.Lines(output, "MiniTank").TakeLast(2).Select(l => MathF.Round(Game.Numbers(l)[4])).ToArray();
		Assert.Equal(new[] { 180f, 270f }, tanks);
		Assert.Contains("sound tankFire", output);
	}

	[Fact]
	public void APausedGameStopsTheTanks()
	{
		var output = Game.Run(Game.Battle + "; wait 1; " + Game.Pause + "; find Player; wait 3; find TankBullet(Clone)");
		Assert.Contains("sound tankFire", output);
		Assert.DoesNotContain("sound tankFire", output.Substring(output.IndexOf("Player active")));
		Assert.Empty(Game.Lines(output, "TankBullet(Clone)"));
	}

	[Fact]
	public void EachTankBulletThatReachesThePlayerCostsSevenAndAMissCostsNothing()
	{
		var bar = Game.Lines(Game.Run(Game.Battle + "; wait 3.9; screen"), "texture clockFG").Last();
		// This scales the bar width back to health out of 1000: a width of 159 / 1.23 ≈ 129.3
		// gives 1000, with nothing lost. The loss must come to a whole number of 7s, from 1 to
		// 29.5 hits.
		float lost = 1000 - Game.Numbers(bar)[2] * 1.23f / 159 * 1000;
		Assert.Equal(MathF.Round(lost / 7), lost / 7, 1);
		Assert.InRange(lost / 7, 1, 29.5f);
	}

	[Fact]
	public void ARocketThatFliesIntoSomethingTakesItAndItselfOutAndLeavesAnExplosion()
	{
		var output = Game.Run(Game.Battle + "; " + Game.Rockets + "; drag 300 240 60 0; " + Game.Fire + "; wait 0.3; find Container; find rlRocket(Clone); find Rocket Explosion(Clone); wait 3; find Rocket Explosion(Clone)");
		Assert.Contains("Container inactive", output);
		Assert.Contains("rlRocket(Clone) inactive", output);
		// The first find prints one active explosion, and the find 3 s later prints none.
		Assert.Single(Game.Lines(output, "Rocket Explosion(Clone) active"));
		Assert.Single(Game.Lines(output, "Rocket Explosion(Clone)"));
	}

	[Fact]
	public void BackgroundHeliStaysFifteenSecondsThenJumpsEveryTwentyWithItsFansTurning()
	{
		var output = Game.Run(Game.Battle + "; find BackgroundHeli; wait 14.5; find BackgroundHeli; find backFan; find muzzleFlash; wait 1; find BackgroundHeli; find backFan; wait 19; find BackgroundHeli; wait 1.1; find BackgroundHeli");
		var places = Game.Lines(output, "BackgroundHeli").Select(l => string.Join(' ', Game.Numbers(l).Take(3))).ToArray();
		var points = new[] { "-89.99 45 107.25", "0 45 140", "89.99 45 107.25" };
		Assert.Equal(new[] { "0 40 150", "0 40 150" }, places.Take(2));
		Assert.Contains(places[2], points);
		Assert.Equal(places[2], places[3]);
		Assert.Contains(places[4], points);
		var fans = Game.Lines(output, "backFan");
		// Battle creates 17 backFan and 17 muzzleFlash objects: Apache's, those of its 15 copies
		// and, last, this helicopter's. So index 16 is this helicopter's in the first find, and
		// index 33 is its fan in the second.
		Assert.NotEqual(fans[16], fans[33]);
		Assert.StartsWith("muzzleFlash inactive", Game.Lines(output, "muzzleFlash")[16]);
	}

	[Fact]
	public void FolowHeliTakesThePlaceAndFacingOfTheFirstActiveApache()
	{
		var output = Game.Run(Game.Battle + "; find HeliFollower; wait 3; find HeliFollower; find Apache(Clone)");
		var follower = Game.Lines(output, "HeliFollower").Select(l => l.Substring("HeliFollower active ".Length)).ToArray();
		Assert.Equal("0 0 0 euler 0 0 0", follower[0]);
		Assert.Equal(Game.Lines(output, "Apache(Clone) active")[0].Substring("Apache(Clone) active ".Length), follower[1]);
	}
}
