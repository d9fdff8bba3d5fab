// The rules the jobs rest on, through the game as host/ joins it (Play, its commands, the game's own public calls):
// which egg the weights choose and the runs of each kind; the score multiplier; lives and game over; freezing, the
// bucket and the umbrella; boost costs and levels; the saved data; the leaderboard; Escape.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// Each use reads the game's singleton anew through Play, so after a scene load it is whatever
	/// GetInstance then returns.
	/// </summary>
	static GameController GC { get { return Play.GC; } }

	// The values of the texts of that name in view, as `show` prints them.
	static List<string> Texts(Play play, string name)
	{
		List<string> values = new List<string>();
		// Show runs the `show` command and returns only what it printed. A matching line yields
		// its text after the prefix, whose length is the name's plus 7 ("text " and ": "). For
		// RunsTxt, "text RunsTxt: 005" gives "005".
		foreach(string line in play.Show().Split('\n'))
			if(line.StartsWith("text " + name + ": ")) values.Add(line.Substring(name.Length + 7));
		return values;
	}

	static string Text(Play play, string name)
	{
		List<string> values = Texts(play, name);
		// Null both when no text of that name is in view and when more than one is, so asserting
		// Null checks that a text has left the view.
		return values.Count == 1 ? values[0] : null;
	}

	/// <summary>
	/// Compares whole printed lines, so "audio Main Camera pitch 1" does not match a line that
	/// reads "pitch 1.3".
	/// </summary>
	static bool Shows(Play play, string line) { return Array.IndexOf(play.Show().Split('\n'), line) >= 0; }

	/// <summary>
	/// A one-key dictionary for the Play constructor, which writes it into PlayerPrefs.txt before
	/// the start.
	/// </summary>
	static Dictionary<string, int> Saved(string key, int value) { return new Dictionary<string, int> { { key, value } }; }

	// Three explosive eggs on the ground, then the second that the End scene takes to load.
	static void ToEnd(Play play)
	{
		while(GC.ReturnLives() > 0) Play.Egg(3, false);
		// The End scene loads about a second after the last life goes (see the game-over test), so
		// waiting 1.1 leaves a tenth of a second to spare.
		play.Do("wait 1.1");
		Assert.Equal("End", Application.loadedLevelName);
	}

	// ---- eggs: the weights, the runs ----

	[Fact]
	public void InTheFirstTenSecondsTheWorldsFirstWeightsChooseTheEgg()
	{
		using(Play play = Play.Game("World1"))
		{
			// GetAnEggToBeDropped is private, so it is reached by reflection and called directly,
			// with no laying or falling.
			MethodInfo pick = typeof(GameController).GetMethod("GetAnEggToBeDropped", BindingFlags.Instance | BindingFlags.NonPublic);
			// One counter for each egg tag from 0 to 4; a negative result is not counted.
			int[] count = new int[5];
			for(int i = 0; i < 4000; i++)
			{
				int tag = (int)pick.Invoke(GC, null);
				if(tag >= 0) count[tag]++;
			}
			// The picks are called without any Engine.Frame, and this confirms that the level
			// clock is still under ten seconds, so every pick used the first weights.
			Assert.True(Time.timeSinceLevelLoad < 10);
			// World1's weights[0]: explosive 40, gold 20, wicked 20, normal 15, platinum 5 (of a selector to 10500).
			Assert.InRange(count[3], 4000 * 40 / 105 - 100, 4000 * 40 / 105 + 100);
			// 4000 * 5 / 105 is 190, so the platinum count must lie between 150 and 230.
			Assert.InRange(count[2], 4000 * 5 / 105 - 40, 4000 * 5 / 105 + 40);
			// Each kind's count must lie between the platinum and explosive counts, which are the
			// smallest and largest weights.
			foreach(int n in count) Assert.InRange(n, count[2], count[3]);
		}
	}

	[Fact]
	public void EachEggKindCaughtScoresItsRunsAndTheRunsTextCountsUp()
	{
		using(Play play = Play.Game())
		{
			Play.Egg(0, true);
			// The runs are added at once when the egg is caught, while the text below only counts
			// up to them afterwards.
			Assert.Equal(5, GC.ReturnRuns());
			List<string> shown = new List<string>();
			// Polls every frame for up to 2 s and records each new RunsTxt value. The starting
			// "000" is skipped, and so is a value that has not changed.
			Play.Until(() =>
			{
				string runs = Text(play, "RunsTxt");
				if(runs != "000" && (shown.Count == 0 || shown[shown.Count - 1] != runs)) shown.Add(runs);
				return runs == "005";
			}, 2);
			// The text steps one run at a time, zero-padded to three digits, with no value
			// skipped.
			Assert.Equal(new[] { "001", "002", "003", "004", "005" }, shown);
			// Traced from 5: platinum gives 8, explosive 28, gold 43, and wicked leaves 43.
			int[] tags = { 2, 3, 1, 4 }, runsAfter = { 8, 28, 43, 43 };	// platinum 3, explosive 20, gold 15, wicked 0
			for(int i = 0; i < tags.Length; i++)
			{
				Play.Egg(tags[i], true);
				Assert.Equal(runsAfter[i], GC.ReturnRuns());
			}
			// Gives the counting text time to reach the runs already added.
			play.Do("wait 2");
			Assert.Equal("043", Text(play, "RunsTxt"));
		}
	}

	// ---- the score multiplier ----

	[Fact]
	public void AGoldEggMultipliesTheRunsForItsTimeWithItsTimerShown()
	{
		using(Play play = Play.Game())
		{
			Play.Egg(1, true);
			float caught = Time.time;
			Assert.Equal("1    x", Text(play, "GoldTxt"));
			Assert.True(GC.ShouldMultiply);
			Assert.Equal("10S", Text(play, "ScoreMulProTxt"));
			Assert.Equal("2X", Text(play, "TimeAmnt"));
			Play.Egg(0, true);
			// The gold egg's own 15 runs are not doubled, but the normal egg caught during the
			// timer gives 2 × 5, for a total of 25.
			Assert.Equal(15 + 2 * 5, GC.ReturnRuns());
			Play.Until(() => !GC.ShouldMultiply, 10);
			// The multiplier ends 10 s after the catch, within a tenth of a second.
			Assert.InRange(Time.time - caught, 9.9f, 10.1f);
			Assert.Null(Text(play, "ScoreMulProTxt"));
			Play.Egg(0, true);
			// Once the timer ends, a normal egg adds a plain 5, for 30.
			Assert.Equal(25 + 5, GC.ReturnRuns());
		}
	}

	// ---- lives ----

	[Fact]
	public void OnlyAnExplosiveEggOnTheGroundCostsALifeAndAPlatinumEggGivesOneBackUpToThree()
	{
		using(Play play = Play.Game())
		{
			// A normal egg on the ground and a caught explosive egg both leave the starting three
			// lives.
			Play.Egg(0, false);
			Play.Egg(3, true);
			Assert.Equal("x    3", Text(play, "LivesTxt"));
			Play.Egg(3, false);
			Assert.Equal("x    2", Text(play, "LivesTxt"));
			Play.Egg(2, true);
			Assert.Equal("x    3", Text(play, "LivesTxt"));
			// A platinum egg at three lives adds none, so the count stays capped at three.
			Play.Egg(2, true);
			Assert.Equal("x    3", Text(play, "LivesTxt"));
			Assert.Equal(3, GC.ReturnLives());
		}
	}

	[Fact]
	public void AtOneLifeTheMusicIsFasterAndTheHeartBlinksUntilAPlatinumEgg()
	{
		using(Play play = Play.Game())
		{
			Play.Egg(3, false);
			Assert.True(Shows(play, "audio Main Camera pitch 1"));
			// The second loss leaves one life, and the pitch rises to 1.3. The blinking heart
			// prefab replaces the LifePic mesh.
			Play.Egg(3, false);
			string show = play.Show();
			Assert.Contains("audio Main Camera pitch 1.3\n", show);
			Assert.Contains("mesh HartAniPrefab", show);
			Assert.DoesNotContain("mesh LifePic", show);
			Play.Egg(2, true);
			show = play.Show();
			// The trailing newline keeps "pitch 1" from matching the earlier "pitch 1.3".
			Assert.Contains("audio Main Camera pitch 1\n", show);
			Assert.DoesNotContain("mesh HartAniPrefab", show);
			Assert.Contains("mesh LifePic", show);
		}
	}

	[Fact]
	public void AtNoLifeTheGameOverPanelComesInAndTheEndLoadsASecondLater()
	{
		using(Play play = Play.Game())
		{
			Play.Egg(3, false);
			Play.Egg(3, false);
			// After two losses, one life remains and the panel is still hidden.
			Assert.False(Shows(play, "panel GameOverPanel"));
			Play.Egg(3, false);
			Assert.True(Shows(play, "panel GameOverPanel"));
			// The End load comes between 0.9 s and 1.1 s after the third egg lands.
			play.Do("wait 0.9");
			Assert.Equal("Game1", Application.loadedLevelName);
			play.Do("wait 0.2");
			Assert.Equal("End", Application.loadedLevelName);
		}
	}

	// ---- freezing, the bucket, the umbrella ----

	[Fact]
	public void AWickedEggFreezesTheFoxForItsTimeAndAFrozenFoxLosesALifeToAnExplosiveEgg()
	{
		using(Play play = Play.Game())
		{
			Play.Egg(4, true);
			float caught = Time.time;
			Assert.True(GC.IsFoxFreezed);
			Assert.Equal("6S", Text(play, "FreezTimeProTxt"));
			float x = Fox.Instance.transform.position.x;
			// Tilting for half a second would move a free fox. Tilt is set back to 0 afterwards so
			// it does not carry into the catch below.
			play.Do("tilt 1", "wait 0.5", "tilt 0");
			Assert.Equal(x, Fox.Instance.transform.position.x, 3);
			Play.Egg(3, true);
			Assert.Equal(2, GC.ReturnLives());
			// A frozen fox does not score the explosive egg's 20 runs and loses a life for it,
			// whereas an unfrozen catch costs nothing.
			Assert.Equal(0, GC.ReturnRuns());
			Play.Until(() => !GC.IsFoxFreezed, 7);
			// The freeze lasts about 6 s; the window allows 5.9 s to 6.5 s.
			Assert.InRange(Time.time - caught, 5.9f, 6.5f);
			x = Fox.Instance.transform.position.x;
			play.Do("tilt 1", "wait 0.5");
			// After thawing, the same tilt moves the fox more than 0.1 toward positive x.
			Assert.True(Fox.Instance.transform.position.x > x + 0.1f);
			Assert.Null(Text(play, "FreezTimeProTxt"));
		}
	}

	[Fact]
	public void TheBucketWashesOnlyAFrozenFoxAndIsUsedUp()
	{
		using(Play play = Play.Game("World1", Saved("BucketCount", 1)))
		{
			play.Do("tap BukBtn");
			// Tapped with no freeze, the bucket is not used and the count stays at 1.
			Assert.Equal(1, GC.BucketCount);
			Assert.Equal("1", Text(play, "BukCntTxt"));
			Play.Egg(4, true);
			play.Do("tap BukBtn");
			// Tapped while frozen, the bucket ends the freeze within 0.3 s.
			Play.Until(() => !GC.IsFoxFreezed, 0.3f);
			Assert.Null(Text(play, "FreezTimeProTxt"));
			Assert.Equal(0, GC.BucketCount);
			// With no buckets left, the button is out of view and the command reports this instead
			// of tapping.
			Assert.Contains("no button BukBtn in view", play.Do("tap BukBtn"));
		}
	}

	[Fact]
	public void TheUmbrellaShieldsThreeWickedEggsAndWithUmbrellasLeftComesBackTenSecondsLater()
	{
		using(Play play = Play.Game("World1", Saved("UmbrellaCount", 2)))
		{
			// Using one of the two umbrellas leaves 1 shown.
			play.Do("tap UmbBtn");
			Assert.Equal("1", Text(play, "UmbCntTxt"));
			for(int i = 0; i < 3; i++)
			{
				Play.Egg(4, true);
				Assert.False(GC.IsFoxFreezed);
			}
			float used = Time.time;
			// After three wicked eggs the shield is gone and its button is hidden, so the fourth
			// wicked egg freezes the fox.
			Assert.Contains("no button UmbBtn in view", play.Do("tap UmbBtn"));
			Play.Egg(4, true);
			Assert.True(GC.IsFoxFreezed);
			// With one umbrella left, its count text returns ten seconds after the shield ended.
			Play.Until(() => Text(play, "UmbCntTxt") != null, 10);
			Assert.InRange(Time.time - used, 9.9f, 10.1f);
			play.Do("tap UmbBtn");
			Assert.Equal(0, GC.UmbrellaCount);
		}
	}

	// ---- boosts ----

	// The menu's boost list, with that much gold saved.
	static Play Boosts(int gold)
	{
		// Starts from the Splash rather than Game, so no eggs are involved; the boost list opens
		// after the splash's 2.5 s.
		Play play = new Play("Splash", Saved("PersistantGoldCount", gold));
		play.Do("wait 2.5", "tap BtnBoost", "wait 0.1");
		return play;
	}

	[Fact]
	public void EachUpgradeTakesItsLevelsCostAndAtLevelZeroItsButtonDoesNothing()
	{
		// Exactly 16200 gold, enough for all three levels of all three upgrades.
		using(Play play = Boosts(3 * (500 + 1400 + 3500)))
		{
			string[] buttons = { "BtnShtFrez", "BtnMulScoTime", "BtnMultiScore" };
			Func<int>[] levels = { () => GC.FoxFrozenLevel, () => GC.ScoreMultiplyLevel, () => GC.ScoreMultiplyRateLevel };
			// Indexed by the level before the tap, and each tap lowers the level. Going from 3
			// costs 500, from 2 costs 1400, from 1 costs 3500, and a tap at 0 costs nothing.
			int[] costs = { 0, 3500, 1400, 500 };	// BoostUtil's, by level
			int gold = 3 * (500 + 1400 + 3500);
			for(int b = 0; b < 3; b++)
			{
				for(int level = 3; level >= 0; level--)
				{
					Assert.Equal(level, levels[b]());
					play.Do("tap " + buttons[b]);
					gold -= costs[level];
					Assert.Equal(Math.Max(0, level - 1), levels[b]());
					// For the first button, the gold shown goes 15700, 14300, 10800, then stays at
					// 10800. After all three buttons it reaches 0.
					Assert.Equal(gold + "", Text(play, "AvalableCoins"));
				}
			}
			Assert.Equal(0, GC.PersistantGoldCount);
		}
	}

	[Fact]
	public void TooLittleGoldForAnUpgradeBringsTheMessageAndTakesNothing()
	{
		using(Play play = Boosts(499))
		{
			// 499 is one short of the 500 that level 3 costs.
			play.Do("tap BtnShtFrez");
			Assert.True(Shows(play, "panel MessagePanel"));
			Assert.Equal("Not enough \"Dollers\" to Upgrade", Text(play, "MsgTxt"));
			Assert.Equal(499, GC.PersistantGoldCount);
			Assert.Equal(3, GC.FoxFrozenLevel);
		}
	}

	[Fact]
	public void AnUmbrellaCosts150AndABucket50()
	{
		using(Play play = Boosts(200))
		{
			// 200 − 150 leaves 50.
			play.Do("tap BtnUmbrella");
			Assert.Equal("1", Text(play, "UmbrellaAmount"));
			Assert.Equal("50", Text(play, "AvalableCoins"));
			// The 50 left is short of a second umbrella, so the count stays at 1.
			play.Do("tap BtnUmbrella");
			Assert.Equal("Not enough \"Dollers\" to Upgrade", Text(play, "MsgTxt"));
			Assert.Equal(1, GC.UmbrellaCount);
			// A bucket's 50 takes the last of the gold.
			play.Do("tap BtnBucket");
			Assert.Equal("1", Text(play, "BucketAmount"));
			Assert.Equal("0", Text(play, "AvalableCoins"));
			Assert.Equal(0, GC.PersistantGoldCount);
		}
	}

	// ---- saved data ----

	[Fact]
	public void SavedValuesAreReadAtStartAndKeysNotSavedKeepTheInitialValues()
	{
		Dictionary<string, int> saved = new Dictionary<string, int>
		{
			{ "PersistantHighScore", 1234 }, { "PersistantGoldCount", 777 }, { "ScoreMultiplyRateLevel", 2 },
			{ "FoxFrozenLevel", 1 }, { "BucketCount", 4 }, { "BackGroundSoundOn", 1 },
		};
		using(Play play = new Play("Splash", saved))
		{
			Assert.Equal(new[] { 1234, 777, 2, 1, 4, 1 }, new[] { GC.PersistantHighScore, GC.PersistantGoldCount,
				GC.ScoreMultiplyRateLevel, GC.FoxFrozenLevel, GC.BucketCount, GC.BackGroundSoundOn });
			// Keys not saved keep their initial values: 3, 0, 0 and 1.
			Assert.Equal(new[] { 3, 0, 0, 1 }, new[] { GC.ScoreMultiplyLevel, GC.UmbrellaCount, GC.EffectSoundOn, GC.ShouldPlayTutorial });
			play.Do("wait 2.5");
			Assert.Equal("Menu", Application.loadedLevelName);
			Assert.DoesNotContain("audio Main Camera", play.Show());
		}
	}

	[Fact]
	public void BackgroundingAndQuittingSave()
	{
		using(Play play = Play.Game())
		{
			Play.Egg(1, true);
			play.Do("background");
			// Saved reads PlayerPrefs.txt in the same "key\tvalue" lines that Play writes.
			// Backgrounding stores the single gold from the gold egg.
			Assert.Contains("PersistantGoldCount\t1", play.Saved.Split('\n'));
			play.Do("quit");
			// Quitting stores that egg's 15 runs as the high score.
			Assert.Contains("PersistantHighScore\t15", play.Saved.Split('\n'));
		}
	}

	// ---- the leaderboard ----

	static readonly string[] Scores = { "1\tTom Glum\t300", "2\tAnna Maria Lee\t500", "3\tZed Zero\t0" };

	[Fact]
	public void TheLeaderboardLeavesOutZeroScoresAndShowsFirstNamesAndMe()
	{
		using(Play play = new Play("Splash", null, Scores))
		{
			play.Do("wait 2.5", "tap BtnLeaderBoard");
			Assert.True(Shows(play, "panel LBPanel"));
			// The zero score is left out, the higher score comes first, only first names are
			// shown, and the player's own entry is marked "(me)".
			Assert.Equal(new[] { "Anna", "Tom (me)" }, Texts(play, "Lb_FrndName"));
			Assert.Equal(new[] { "500", "300" }, Texts(play, "Lb_FrndScore"));
		}
	}

	[Fact]
	public void WithoutANewHighScoreTheEndShowsTheLeaderboardFromTheLists()
	{
		using(Play play = new Play("Splash", Saved("PersistantHighScore", 1000), Scores))
		{
			// Visits the leaderboard first, then enters World1 by the same steps that Play.Game
			// takes.
			play.Do("wait 2.5", "tap BtnLeaderBoard", "tap BtnBack", "tap BtnPlay", "tap World1/BtnWorld", "wait 0.2");
			GC.StopCoroutine("StartEggLaying");
			// Five runs stay far below the saved high score of 1000, so no new high score is set.
			Play.Egg(0, true);
			ToEnd(play);
			// The leaderboard panel appears within 6 s of the End scene, and the high-score panel
			// never does.
			Play.Until(() => Shows(play, "panel LBPanel"), 6);
			Assert.False(Shows(play, "panel HighScorePanel"));
			Assert.Equal(new[] { "Anna", "Tom (me)" }, Texts(play, "Lb_FrndName"));
		}
	}

	// ---- Escape ----

	[Fact]
	public void EscapeInTheEndGoesToTheMenuAndInTheSplashQuits()
	{
		using(Play play = Play.Game())
		{
			ToEnd(play);
			play.Do("key Escape", "wait 0.1");
			Assert.Equal("Menu", Application.loadedLevelName);
			// Program.Command returned true, and Do stores that result in Running.
			Assert.True(play.Running);
		}
		// The default Play starts in the Splash, where Escape makes Command return false.
		using(Play play = new Play())
		{
			play.Do("key Escape");
			Assert.False(play.Running);
		}
	}
}
