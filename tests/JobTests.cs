// One short test for each job that the game offers (start, play, game, tutorial, pause, umbrella and bucket, end,
// boosts, settings, back, quit, saved data, leaderboard, share, ads and offers, debug texts), through the game as
// host/ starts it and the typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test opens its Play instances in using blocks, so each run ends before the next one starts;
/// several tests open two or three in turn.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Builds the saved values a Play starts with: one key, or two when key2 is given. If key2
	/// equals key, the second value replaces the first, so Saved("A", 1, "A", 2) holds only A = 2.
	/// </summary>
	static Dictionary<string, int> Saved(string key, int value, string key2 = null, int value2 = 0)
	{
		Dictionary<string, int> saved = new Dictionary<string, int> { { key, value } };
		if(key2 != null) saved[key2] = value2;
		return saved;
	}

	/// <summary>
	/// Returns the first component of type T, in the order Engine.Find yields them, whose object
	/// name begins with name, or null when none does. Matching is by prefix, so "CompanyLogo" would
	/// also match an object named "CompanyLogo (1)".
	/// </summary>
	static T Named<T>(string name) where T : Component
	{
		foreach(T c in Engine.Find(typeof(T)))
			if(c.name.StartsWith(name)) return c;
		return null;
	}

	// Two eggs caught (10 runs, 2 chickens), three explosive eggs on the ground: game over, then the End scene.
	static void PlayToTheEnd(Play play)
	{
		Play.Egg(0, true);
		Play.Egg(0, true);
		for(int i = 0; i < 3; i++) Play.Egg(3, false);
		// The eggs act at once; this wait gives the game time to reach the End scene before
		// callers check for it.
		play.Do("wait 1.2");
	}

	[Fact]
	public void Start_TheLogoFadesInAndOut_ThenTheMenuWithItsMusic()
	{
		using(Play play = new Play())
		{
			// The material is taken before any time passes, so the later alpha checks read the
			// same logo across the fade.
			Material logo = Named<LogoAnimation>("CompanyLogo").renderer.material;
			// A quarter second in, the logo has faded halfway in.
			Assert.Contains("mesh CompanyLogo (0.0, 0.0, 0.0) uv (0, 0) alpha 0.5", play.Do("wait 0.25", "show"));
			play.Do("wait 1");
			Assert.Equal(1f, logo.color.a);
			play.Do("wait 0.72");
			// At 1.97 s the logo is fading out, but the Splash scene is still loaded.
			Assert.InRange(logo.color.a, 0f, 0.5f);
			Assert.Contains("scene Splash", play.Show());
			string menu = play.Do("wait 0.2", "show");
			Assert.Contains("scene Menu", menu);
			Assert.Contains("audio Main Camera pitch 1", menu);
		}
		// When BackGroundSoundOn is saved as 1, the menu plays no music; the first run, with
		// nothing saved, does.
		using(Play play = new Play("Splash", Saved("BackGroundSoundOn", 1)))
			Assert.DoesNotContain("audio Main Camera", play.Do("wait 2.5", "show"));
	}

	[Theory]
	[InlineData("World1", 0f, "(0.5, 0) (0, 0) (0, 0)", "Game1", 5, 1.5f, 1.5f)]
	[InlineData("World2", 0.5f, "(0, 0) (0.5, 0) (0, 0)", "Game2", 3, 2f, 1.5f)]
	[InlineData("World3", 1f, "(0, 0) (0, 0) (0.5, 0)", "Game3", 2, 2f, 1.75f)]
	public void Play_TheWorldPanel_ASwipeTurnsItsPage_ThenAWorldLoadsItsGameWithItsHenAndEggWeights(string world, float position, string page, string scene, int platinumWeight, float wingWidth, float faceWidth)
	{
		using(Play play = new Play())
		{
			// "wait 2.5" is long enough to pass the logo and reach the menu; most tests begin with
			// it.
			play.Do("wait 2.5", "tap BtnPlay");
			Assert.Contains("panel PanelGameWorld", play.Show());
			// While the world panel is open, the menu's settings button and the leaderboard list
			// are out of view.
			Assert.Contains("no button BtnSettings in view", play.Do("tap BtnSettings"));
			Assert.Contains("mesh GameWldIndicate (-102.0, -5.5, -2.0) uv (0.5, 0) (0, 0) (0, 0)", play.Show());
			Assert.Contains("no list LBScroll in view", play.Do("swipe LBScroll 1"));
			play.Do("swipe GameWorldScroll " + position);
			Assert.Contains("mesh GameWldIndicate (-102.0, -5.5, -2.0) uv " + page, play.Show());
			play.Do("tap " + world + "/BtnWorld", "wait 0.1");
			Assert.Contains("scene " + scene, play.Show());
			Assert.Equal(platinumWeight, Play.GC.EggWeightDictionary[2][0]);
			// The widths are read from vertex pairs 0–1 and 16–17; for World3, for example, they
			// are 2 and 1.75.
			Vector3[] hen = Hen.GetInstance.GetComponent<MeshFilter>().mesh.vertices;
			Assert.Equal(wingWidth, hen[1].x - hen[0].x);
			Assert.Equal(faceWidth, hen[17].x - hen[16].x);
		}
	}

	[Fact]
	public void Game_TheHenLaysTheFoxFollowsTheTilt_ACaughtEggScoresAndHatches()
	{
		using(Play play = new Play())
		{
			// Eight seconds into World1, at least one egg has been laid.
			play.Do("wait 2.5", "tap BtnPlay", "tap World1/BtnWorld", "wait 8");
			Assert.NotEmpty(Engine.Find(typeof(EggBase)));
		}
		using(Play play = Play.Game())
		{
			play.Do("tilt 0.5", "wait 0.5");
			Assert.True(Fox.Instance.transform.position.x > 1);
			play.Do("tilt 0");
			// One caught egg of kind 0 gives 5 runs and one chicken; PlayToTheEnd's two such eggs
			// give 10 and 2.
			Play.Egg(0, true);
			Assert.Equal(5, Play.GC.ReturnRuns());
			Assert.Equal(1, Play.GC.ReturnChickenCount());
			// After a second, the HUD shows the runs padded to three digits.
			Assert.Contains("text RunsTxt: 005", play.Do("wait 1", "show"));
		}
		using(Play play = new Play())
		{
			Screen.width = 1024;	// a wider phone: its walls stand at 12, past the fox's limit of 10
			play.Do("wait 2.5", "tap BtnPlay", "tap World1/BtnWorld", "tilt 1", "wait 3");
			// A full tilt for three seconds carries the fox past x 10 on this screen, and a tilt
			// back returns it.
			Assert.True(Fox.Instance.transform.position.x > 10);
			play.Do("tilt -1", "wait 1");
			Assert.True(Fox.Instance.transform.position.x < 10);
		}
	}

	[Fact]
	public void Tutorial_TheCardsShowWhileTheHenLays_ThenTheGameGoesOnWithThreeLives()
	{
		using(Play play = new Play())
		{
			play.Do("wait 2.5", "tap TutBtn", "tap World1/BtnWorld", "wait 1");
			Assert.Contains("mesh TutorialPrefab", play.Show());
			Fox.Instance.transform.position = new Vector3(-7, -3.5f, 5);
			play.Do("wait 4");
			Assert.NotEmpty(Engine.Find(typeof(EggBase)));
			// After 29 seconds in all, the tutorial cards are gone and the game goes on with three
			// lives.
			string after = play.Do("wait 24", "show");
			Assert.DoesNotContain("TutorialPrefab", after);
			Assert.Equal(3, Play.GC.ReturnLives());
			Assert.Contains("text LivesTxt: x    3", after);
		}
	}

	[Fact]
	public void Pause_StopsTime_PlayCountsThreeTwoOne_BackgroundToo_HomeGoesToTheMenu()
	{
		using(Play play = Play.Game())
		{
			play.Do("tap BtnPause");
			Assert.Contains("panel PanelPause", play.Show());
			// Time.time is unchanged after one second paused plus two seconds of the three-two-one
			// count, so the count does not advance game time.
			float time = Time.time;
			play.Do("wait 1", "tap BtnPlay", "wait 2");
			Assert.Equal(time, Time.time);
			Assert.Contains("mesh PauseObj (0.0, 0.0, 4.0)", play.Show());
			// At 3.2 s after play was tapped, the count is over and the pause panel is closed.
			play.Do("wait 1.2");
			Assert.Equal(1f, Time.timeScale);
			Assert.DoesNotContain("panel PanelPause", play.Show());
			// Coming back from the background starts the same count: time is still stopped after 2
			// s and runs again after 3.2 s.
			play.Do("background", "foreground", "wait 2");
			Assert.Equal(0f, Time.timeScale);
			play.Do("wait 1.2");
			Assert.Equal(1f, Time.timeScale);
			// Escape brings up a view that holds BtnHome, which leads back to the menu.
			play.Do("key Escape", "tap BtnHome", "wait 0.1");
			Assert.Contains("scene Menu", play.Show());
		}
	}

	[Fact]
	public void UmbrellaAndBucket_TheUmbrellaShieldsThreeWickedEggs_TheBucketWashesTheFox()
	{
		using(Play play = Play.Game("World1", Saved("UmbrellaCount", 1, "BucketCount", 1)))
		{
			string hud = play.Show();
			Assert.Contains("text UmbCntTxt: 1", hud);
			Assert.Contains("text BukCntTxt: 1", hud);
			play.Do("tap UmbBtn");
			// Three kind-4 eggs are caught under the umbrella without freezing the fox. After the
			// first and second, the timer's uv x drops to 0.5 and then 0.25.
			for(int shields = 2; shields >= 0; shields--)
			{
				Play.Egg(4, true);
				Assert.False(Play.GC.IsFoxFreezed);
				if(shields > 0) Assert.Equal(shields * 0.25f, UmbrellaTimer.GetInstance.GetComponent<MeshFilter>().mesh.uv[0].x);
			}
			// With its one umbrella used, the button is gone, so the fourth egg freezes the fox.
			Assert.Contains("no button UmbBtn in view", play.Do("tap UmbBtn"));
			Play.Egg(4, true);
			Assert.True(Play.GC.IsFoxFreezed);
			// The bucket thaws the fox within 0.3 s and uses up the only bucket, so its button
			// disappears too.
			play.Do("tap BukBtn", "wait 0.3");
			Assert.False(Play.GC.IsFoxFreezed);
			Assert.Equal(0, Play.GC.BucketCount);
			Assert.Contains("no button BukBtn in view", play.Do("tap BukBtn"));
		}
	}

	[Fact]
	public void End_FinalRunsChickensRunDownGoldCountsUpOnce_HighScorePanel_Replay()
	{
		using(Play play = Play.Game("World2"))
		{
			PlayToTheEnd(play);
			string end = play.Show();
			Assert.Contains("scene End", end);
			Assert.Contains("text FinalRunsTxt: 10", end);
			Assert.Contains("text FinalChickTxt: x    2", end);
			Assert.Contains("text PerDollCntTxt: x  0", end);
			Assert.Contains("mesh FinAnimation", end);
			// After 2.5 s the chicken count has run down to 0, shown in green markup.
			Assert.Contains("text FinalChickTxt: x   [#8DC63F]0", play.Do("wait 2.5", "show"));
			List<string> gold = new List<string> { "x  0" };
			SpriteText goldText = Named<SpriteText>("PerDollCntTxt");
			// The polling records each new text only when it changes, so the list proves the gold
			// went up by exactly one per step, 0 to 6; it stops once seven texts are seen.
			Play.Until(() =>
			{
				if(goldText.Text != gold[gold.Count - 1]) gold.Add(goldText.Text);
				return gold.Count == 7;
			}, 3);
			Assert.Equal(new[] { "x  0", "x  1", "x  2", "x  3", "x  4", "x  5", "x  6" }, gold);
			end = play.Do("wait 0.5", "show");
			Assert.Contains("panel HighScorePanel", end);
			Assert.Contains("text HSTxt: 10", end);
			// Saved data holds one tab-separated line per key, and the gold is saved as 6.
			Assert.Contains("PersistantGoldCount\t6", play.Saved);
			play.Do("tap RePlayBtn", "wait 0.1");
			Assert.Contains("scene Game2", play.Show());
			// Replaying keeps the gold earned in the last game.
			Assert.Equal(6, Play.GC.PersistantGoldCount);
		}
	}

	[Fact]
	public void Boosts_TheListShowsGoldAndCosts_PurchasesTakeTheirCost_TooLittleGoldBringsTheMessage()
	{
		using(Play play = new Play("Splash", Saved("PersistantGoldCount", 600)))
		{
			play.Do("wait 2.5", "tap BtnBoost", "wait 0.1");
			string boost = play.Show();
			Assert.Contains("panel PanelBoost", boost);
			Assert.Contains("text AvalableCoins: 600", boost);
			Assert.Contains("text TxtFreezeCost: 500", boost);
			// The freeze upgrade takes its 500 cost from 600, leaving 100. It raises the level to
			// 2 and the next cost to 1400, and the bar shows 1/3 as a float.
			play.Do("tap BtnShtFrez");
			boost = play.Show();
			Assert.Contains("text AvalableCoins: 100", boost);
			Assert.Contains("text TxtFreezeCost: 1400", boost);
			Assert.Equal(2, Play.GC.FoxFrozenLevel);
			Assert.Equal(0.33333334f, Named<UIProgressBar>("DecShitPrgBar").Value);
			// With only 100 coins, this upgrade shows the message and the level stays 3.
			play.Do("tap BtnMulScoTime");
			Assert.Contains("text MsgTxt: Not enough \"Dollers\" to Upgrade", play.Show());
			Assert.Equal(3, Play.GC.ScoreMultiplyLevel);
			// BtnCorrect closes the message, a bucket costs 50 of the 100 coins, and BtnEarnMore
			// leaves the count at 50.
			play.Do("tap BtnCorrect", "tap BtnBucket", "tap BtnEarnMore");
			boost = play.Show();
			Assert.DoesNotContain("panel MessagePanel", boost);
			Assert.Contains("text AvalableCoins: 50", boost);
			Assert.Contains("text BucketAmount: 1", boost);
			Assert.Equal(50, Play.GC.PersistantGoldCount);
		}
	}

	[Fact]
	public void Settings_TheTogglesTurnTheButtonSoundAndTheMusicOffAndOn_TheCreditsScroll()
	{
		using(Play play = new Play())
		{
			play.Do("wait 2.5", "tap BtnSettings");
			string settings = play.Show();
			Assert.Contains("panel SettingsPanel", settings);
			Assert.Contains("toggle BtnGameSounds: SoundOn", settings);
			// TraEffSndBtn toggles the button sound and TraBckSndBtn the music; a second tap turns
			// each back on.
			play.Do("tap TraEffSndBtn", "tap TraBckSndBtn");
			settings = play.Show();
			Assert.Contains("toggle BtnGameSounds: SoundOff", settings);
			Assert.Contains("toggle BtnGameBackground: BackgroundOff", settings);
			Assert.DoesNotContain("audio Main Camera", settings);
			Assert.True(GameObject.FindWithTag("UIAudio").GetComponent<UIAudioController>().BtnClickSound.mute);
			play.Do("tap TraEffSndBtn", "tap TraBckSndBtn");
			Assert.Contains("audio Main Camera", play.Show());
			Assert.False(GameObject.FindWithTag("UIAudio").GetComponent<UIAudioController>().BtnClickSound.mute);
			play.Do("tap BtnSettings");
			Assert.DoesNotContain("panel SettingsPanel", play.Show());
			// Five seconds after the info panel opens, the credits list has scrolled to between
			// 0.1 and 0.2.
			play.Do("tap BtnSettings", "tap BtnInfo", "wait 5");
			Assert.Contains("panel InfoPanel", play.Show());
			Assert.InRange(Named<UIScrollList>("InfoList").ScrollPosition, 0.1f, 0.2f);
		}
	}

	[Fact]
	public void Back_ClosesThePanelAndShowsTheMenuButtons()
	{
		using(Play play = new Play())
		{
			play.Do("wait 2.5", "tap BtnPlay", "tap BtnBack");
			Assert.DoesNotContain("panel", play.Show());
			Assert.Contains("no button BtnBack in view", play.Do("tap BtnBack"));
			play.Do("tap BtnSettings", "tap BtnInfo", "tap BtnBack");
			Assert.DoesNotContain("panel", play.Show());
			// After Back, the menu buttons are reachable again.
			Assert.DoesNotContain("no button", play.Do("tap BtnBoost"));
		}
	}

	[Fact]
	public void Quit_EscapeAsks_NoDismisses_YesQuits()
	{
		using(Play play = new Play())
		{
			play.Do("wait 2.5", "key Escape");
			Assert.Contains("text MsgTxt: Do you want to quit the game ?", play.Show());
			play.Do("tap BtnWrong");
			Assert.DoesNotContain("panel MessagePanel", play.Show());
			// Dismissing the question leaves the game running; confirming it stops the game.
			Assert.True(play.Running);
			play.Do("key Escape", "tap BtnCorrect");
			Assert.False(play.Running);
		}
	}

	[Fact]
	public void SavedData_IsSavedOnQuitAndReadBackAtTheNextStart()
	{
		using(Play play = new Play("Splash", Saved("PersistantGoldCount", 200)))
		{
			// The umbrella costs 150 of the 200 gold, and the "quit" command saves the data.
			play.Do("wait 2.5", "tap BtnBoost", "tap BtnUmbrella", "tap BtnBack", "tap BtnSettings", "tap TraEffSndBtn", "quit");
			Assert.Contains("UmbrellaCount\t1", play.Saved);
			// Starting again reads the saved file back, with no values passed in.
			Program.Start("Splash");
			Assert.Equal(50, Play.GC.PersistantGoldCount);
			Assert.Equal(1, Play.GC.UmbrellaCount);
			Assert.Equal(1, Play.GC.EffectSoundOn);
		}
	}

	[Fact]
	public void Leaderboard_ListsScoresAboveZeroByFirstName_ThePlayersOwnMarked()
	{
		// Each extra string is a score line of id, full name and score; the row with id 1 is the
		// player's, as the line posted in the Share test shows.
		using(Play play = new Play("Splash", null, "1\tTom Glum\t300", "2\tAnna Smith\t500", "3\tNo Score\t0"))
		{
			play.Do("wait 2.5", "tap BtnLeaderBoard");
			string board = play.Show();
			Assert.Contains("panel LBPanel", board);
			Assert.Contains("text Lb_FrndName: Anna\ntext Lb_FrndScore: 500", board);
			Assert.Contains("text Lb_FrndName: Tom (me)\ntext Lb_FrndScore: 300", board);
			// The zero-score entry is left out of the list entirely.
			Assert.DoesNotContain("No", board);
		}
	}

	[Fact]
	public void Share_TheHighScoreIsPosted_OrTheLeaderboardFetchedWhenNotTheBest()
	{
		using(Play play = Play.Game())
		{
			PlayToTheEnd(play);
			play.Do("wait 6", "tap BtnFbPost");
			// Posting writes the player's score of 10 under id 1 with the user name.
			Assert.Contains("1\t" + Environment.UserName + "\t10", File.ReadAllText(Path.Combine(play.Data, "scores.txt")));
			string shown = play.Show();
			Assert.DoesNotContain("panel HighScorePanel", shown);
			Assert.Contains("text Lb_FrndName: " + Environment.UserName.Split(' ')[0] + " (me)\ntext Lb_FrndScore: 10", shown);
		}
		// With a stored best of 900, the score of 10 is not the best, so the leaderboard is
		// fetched instead and the stored row is marked as the player's.
		using(Play play = Play.Game("World1", null, "1\tTom Glum\t900"))
		{
			PlayToTheEnd(play);
			play.Do("wait 6", "tap BtnFbPost");
			Assert.Contains("text Lb_FrndName: Tom (me)", play.Show());
		}
	}

	[Fact]
	public void AdsAndOffers_TheAdHidesInAGameAndShowsAtTheEndAndInTheMenu_TapPointsAddGold()
	{
		using(Play play = Play.Game())
		{
			Assert.Contains("ad hidden", play.Show());
			PlayToTheEnd(play);
			Assert.Contains("ad shown", play.Show());
			play.Do("tap HomeBtn", "wait 0.1");
			string menu = play.Show();
			Assert.Contains("scene Menu", menu);
			Assert.Contains("ad shown", menu);
			int gold = Play.GC.PersistantGoldCount;
			// Tap points are added to the gold at once and saved.
			TapjoyPlugin.EarnTapPoints(100);
			Assert.Equal(gold + 100, Play.GC.PersistantGoldCount);
			Assert.Contains("PersistantGoldCount\t" + (gold + 100), play.Saved);
		}
	}

	[Fact]
	public void DebugTexts_TheFrameRateInGreen_OrTheTextsTheyAreGiven()
	{
		using(Play play = new Play("Test"))
		{
			// One second into the Test scene, the frame rate reads 60.00 in green.
			Assert.Contains("gui FPSText: 60.00 RGBA(0.000, 1.000, 0.000, 1.000)", play.Do("wait 1", "show"));
			// With the frame rate turned off, the texts set here are shown as given; the velocity
			// text takes the "Vel :" prefix.
			FPSText.Instance.ShowFPS = false;
			FPSText.Instance.SetText("debug");
			DevDebugText1.Instance.SetDebugText1("one");
			VelocityText.Instance.SetVelocityText(2.5f);
			string texts = play.Do("wait 0.1", "show");
			Assert.Contains("gui FPSText: debug", texts);
			Assert.Contains("gui DevDebugText1: one", texts);
			Assert.Contains("gui VelocityText: Vel :2.5", texts);
		}
	}
}
