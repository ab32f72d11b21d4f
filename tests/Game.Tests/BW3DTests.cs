/*
 * Drives the BW_3D run mode through scripted commands (tap, click, key, touch, place, drag, wait)
 * and checks positions, textures, physics state, saved prefs and the logged output. Play starts
 * each test by choosing a character, then sets the tutorial flag, the help state and the coin
 * purse in PlayerPrefs before entering the mode through the mode select. The small helpers read
 * state by object name: X and Y give world positions, Score parses the score label, Texture gives
 * a renderer's main texture name, and Count counts a literal text in the output gathered so far.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Game.Tests.Game;

namespace Game.Tests
{
	public class BW3DTests
	{
		/// <summary>From the start: choose the character, the tutorial done (helpover), the mode select's Bw_3d.</summary>
		static Game Play (string who = "motu", bool helpSeen = true, int coins = 0)
		{
			var game = new Game ().Run ("tap " + who);
			// These prefs are written after the character tap but before Bw_3d is clicked, so the
			// mode reads them when it starts; helpSeen false stores 0 and brings the first-run
			// help.
			PlayerPrefs.SetInt ("helpover", 1);
			PlayerPrefs.SetInt ("help_anim_call", helpSeen ? 1 : 0);
			PlayerPrefs.SetInt ("SaveCoins_bw", coins);
			// The after-jump button is named from the character: "motu" gives AfterMotuJump, any
			// other name gives AfterPatluJump.
			return game.Run ("click characters After" + (who == "motu" ? "Motu" : "Patlu") + "Jump", "wait 1", "click Bw_3d Bw_3d", "wait 0.1");
		}

		static float X (string name) { return Find (name).transform.position.x; }
		static float Y (string name) { return Find (name).transform.position.y; }
		static int Score { get { return int.Parse (Get<UILabel> ("Score").text); } }
		static string Texture (string name) { return Get<Renderer> (name).material.mainTexture.name; }
		/// <summary>
		/// Regex.Escape makes the text match literally, so "scene: BW_3D" is counted as plain
		/// characters; overlapping hits count once.
		/// </summary>
		static int Count (Game game, string text) { return Regex.Matches (game.Output.ToString (), Regex.Escape (text)).Count; }

		[Fact]
		public void RunScrollsScoresSwapsJumpsCollectsSpeedsUpAndUnlocks ()
		{
			var game = Play ();
			Assert.Equal ("BW_3D", Scene);
			Assert.False (Find ("patluPlayer").activeSelf);
			var platform = Find ("AllPlatforms").transform.GetChild (1);
			float x = platform.position.x, coinX = X ("coin(Clone)");
			int score = Score;
			game.Run ("wait 1");
			// In one second a platform and a coin each move 5 units left, compared to one decimal
			// place, and the score gains exactly 60.
			Assert.Equal (x - 5, platform.position.x, 1);
			Assert.Equal (coinX - 5, X ("coin(Clone)"), 1);
			Assert.Equal (score + 60, Score);

			Assert.Equal ("Motu_white", Texture ("motuBody"));
			game.Run ("key Space");
			Assert.Equal ("Motu_black", Texture ("motuBody"));
			game.Run ("key Space");
			Assert.Equal ("Motu_white", Texture ("motuBody"));

			// A jump needs contact with the base: in the air UpArrow leaves the vertical speed at
			// 0, and after touching the base it sets 10.
			game.Run ("key UpArrow");
			Assert.Equal (0f, Get<Rigidbody> ("motuPlayer").velocity.y);
			game.Run ("touch motuPlayer base", "key UpArrow");
			Assert.Equal (10f, Get<Rigidbody> ("motuPlayer").velocity.y);
			Assert.Equal ("jump_up", Get<Animator> ("motuPlayer").lastTrigger);

			game.Run ("touch motuPlayer coin(Clone)");
			Assert.Equal (1, Pref ("SaveCoins_bw"));
			Assert.Equal ("1", Get<UILabel> ("RunCoins").text);

			// The move distance starts at 5 and is 6.5 once 7.5 more seconds have run.
			Assert.Equal (5f, script_platform.move_distance);
			game.Run ("wait 7.5");
			Assert.Equal (6.5f, script_platform.move_distance);
			game.Run ("wait 60");
			// Another 60 seconds win the first mode: Score_Mode1 becomes 1 and the mode 2 unlock
			// panel slides to x 0.
			Assert.Equal (1, Pref ("Score_Mode1"));
			Assert.Equal (0f, X ("UnLock_Mode2"), 1);
		}

		[Fact]
		public void ASpawnedCoinMovesEachFrameStopsWhilePausedAndGoesOnAfterResume ()
		{
			var game = Play ().Run ("wait 0.5");
			float x = X ("coin(Clone)");
			game.Run ("wait 0.02");
			// The coin moves within a single 0.02 second step, stays put for a whole second while
			// paused, and after resume covers more than 4 units in one second.
			Assert.True (X ("coin(Clone)") < x);
			game.Run ("click pause Pause");
			x = X ("coin(Clone)");
			game.Run ("wait 1");
			Assert.Equal (x, X ("coin(Clone)"));
			game.Run ("click Resume Resume", "wait 1");
			Assert.True (X ("coin(Clone)") < x - 4);
		}

		[Fact]
		public void FirstRunHelpThenDoubleTapFliesTheJetUntilTheBarEmpties ()
		{
			var game = Play (helpSeen: false).Run ("wait 4");
			Assert.True (Find ("BubbleHelp").activeSelf);
			int score = Score;
			// While the first-run bubble help shows, a double tap neither scores nor spends a jet
			// charge, which stays at 3.
			game.Run ("tap jump", "tap jump", "wait 1");
			Assert.Equal (score, Score);
			Assert.Equal (3, Pref ("Save_Samosa"));
			game.Run ("click BubbleHelp ClickBubbleHelp", "wait 2");
			Assert.True (Find ("JetHelp").activeSelf);
			Assert.False (Find ("BubbleHelp").activeSelf);
			game.Run ("click JetHelp ClickJetHelp");
			Assert.Equal (1, Pref ("help_anim_call"));

			// Once both help panels are clicked away the double tap flies: the charge count drops
			// 3 to 2, the player turns kinematic and holds at y 4, and the jet sound has played
			// past 0.5 seconds.
			game.Run ("tap jump", "tap jump", "wait 1");
			Assert.Equal (2, Pref ("Save_Samosa"));
			Assert.True (Get<Rigidbody> ("motuPlayer").isKinematic);
			Assert.True (Find ("jet1").activeSelf);
			Assert.True (Get<AudioSource> ("JetSound").time > 0.5f);
			Assert.Equal (4f, Y ("motuPlayer"), 1);
			float x = X ("motuPlayer");
			// A small upward drag moves the flying player more than 0.5 units to the right.
			game.Run ("drag 3 4 3 4.1");
			Assert.True (X ("motuPlayer") > x + 0.5f);
			game.Run ("wait 3", "touch motuPlayer samosa(Clone)");
			Assert.Equal (1, Pref ("SaveSamosa_bw"));
			// After 25 more seconds exactly one jet base has spawned and the player still flies; 3
			// seconds later it has landed, with the jump_up trigger, and scoring goes on at 60 a
			// second.
			game.Run ("wait 25");
			Assert.Single (Engine.Objects, g => g.name == "jetBase(Clone)");
			Assert.True (Get<Rigidbody> ("motuPlayer").isKinematic);
			game.Run ("wait 3");
			Assert.False (Get<Rigidbody> ("motuPlayer").isKinematic);
			Assert.Equal ("jump_up", Get<Animator> ("motuPlayer").lastTrigger);
			score = Score;
			game.Run ("wait 1");
			Assert.Equal (score + 60, Score);

			// With no charge left the double tap changes nothing: no flight and no jet shown.
			PlayerPrefs.SetInt ("Save_Samosa", 0);
			game.Run ("tap jump", "tap jump", "wait 1");
			Assert.False (Get<Rigidbody> ("motuPlayer").isKinematic);
			Assert.False (Find ("jet1").activeSelf);
		}

		[Fact]
		public void AfterTheFirstRunHelpTheBubbleButtonTakesClicks ()
		{
			Play ("patlu", helpSeen: false).Run ("wait 4", "click BubbleHelp ClickBubbleHelp", "wait 2", "click JetHelp ClickJetHelp", "click power_click PowerUp");
			Assert.Equal (1, Pref ("help_anim_call"));
			Assert.Equal (4, Pref ("Save_Bubble"));
		}

		[Fact]
		public void BubbleSpendsOneAndShowsForThirtySeconds ()
		{
			// A bubble costs one of the 5 held and stays visible at 29.5 seconds but not at 30.5,
			// leaving the power bar empty.
			var game = Play ().Run ("click power_click PowerUp");
			Assert.Equal (4, Pref ("Save_Bubble"));
			Assert.True (Get<SpriteRenderer> ("bubbleMotu").enabled);
			game.Run ("wait 29.5");
			Assert.True (Get<SpriteRenderer> ("bubbleMotu").enabled);
			game.Run ("wait 1");
			Assert.False (Get<SpriteRenderer> ("bubbleMotu").enabled);
			Assert.Equal (0f, Get<UISprite> ("power_bar").fillAmount);
		}

		[Fact]
		public void PauseFreezesTheRunAndResumeHomeReplay ()
		{
			var game = Play ().Run ("wait 1", "click pause Pause");
			float x = Find ("AllPlatforms").transform.GetChild (1).position.x;
			int score = Score, platforms = Find ("AllPlatforms").transform.childCount;
			// While paused a touch on the base and a tap do not jump, and platforms, score and
			// platform count stay frozen for 5 seconds; the pause panel sits at y 0.2.
			game.Run ("touch motuPlayer base", "tap jump", "wait 5");
			Assert.Equal (x, Find ("AllPlatforms").transform.GetChild (1).position.x);
			Assert.Equal (score, Score);
			Assert.Equal (platforms, Find ("AllPlatforms").transform.childCount);
			Assert.Equal (0f, Get<Rigidbody> ("motuPlayer").velocity.y);
			Assert.True (Get<Rigidbody> ("motuPlayer").isKinematic);
			Assert.Equal (0.2f, Y ("PausePanel"), 1);

			// Resume moves the panel back up to y 40 and lets a tap jump again at speed 10.
			game.Run ("click Resume Resume", "wait 1", "tap jump");
			Assert.Equal (40f, Y ("PausePanel"), 1);
			Assert.True (Score > score + 50);
			Assert.Equal (10f, Get<Rigidbody> ("motuPlayer").velocity.y);

			game.Run ("click PauseReplay Replay", "wait 0.1");
			// Replay restarts the run, so the score reads below 10 just after it.
			Assert.True (Score < 10);
			game.Run ("click PauseHome Home");
			Assert.Equal ("SelectPlayerScene", Scene);
		}

		[Fact]
		public void ReviveWithCoinsOrAVideoKeepsTheScoreAfterACountdown ()
		{
			// With 200 coins, dropping the player to y -10 ends the run and brings the respawn
			// panel to y 0.
			var game = Play (coins: 200).Run ("wait 1", "place motuPlayer 0 -10 0", "wait 1");
			Assert.Equal (0f, Y ("Respawn"), 1);
			int score = Score;
			// A coin revive costs 50 (200 to 150); the countdown shows "3" after 1.2 seconds and
			// the score rises at most 40 meanwhile.
			game.Run ("click Respawn_Coins Respawn_Coins", "wait 1.2");
			Assert.Equal (150, Pref ("SaveCoins_bw"));
			Assert.Equal ("3", Get<GUIText> ("number").text);
			Assert.InRange (Score, score, score + 40);
			score = Score;
			// From "3" to "1" the score does not move; one second later the player falls freely
			// and scoring resumes.
			game.Run ("wait 1.85");
			Assert.Equal ("1", Get<GUIText> ("number").text);
			Assert.Equal (score, Score);
			game.Run ("wait 1");
			Assert.False (Get<Rigidbody> ("motuPlayer").isKinematic);
			Assert.True (Score > score);
			game.Run ("key Space");
			Assert.Equal ("Motu_black", Texture ("motuBody")); // the first swap after the reload

			game.Run ("place motuPlayer 0 -10 0", "wait 1", "click WatchVideo onWatchVideoClick", "wait 4");
			Assert.Equal (150, Pref ("SaveCoins_bw"));
			// The video revive keeps the 150 coins; the output now names the scene three times:
			// the first entry and one reload per revive.
			Assert.Equal (2, Count (game, "scene: BW_3D") - 1);
			Assert.True (Y ("motuPlayer") > -9);
		}

		[Fact]
		public void TryAgainShopAndStorePanels ()
		{
			// Closing the respawn panel hides it at y 100 and brings TryAgain to y 0.15.
			var game = Play (coins: 60).Run ("wait 1", "place motuPlayer 0 -10 0", "wait 1", "click Close_Respawn Close_Respawn", "wait 2");
			Assert.Equal (100f, Y ("Respawn"), 1);
			Assert.Equal (0.15f, Y ("TryAgain"), 2);
			PlayerPrefs.SetInt ("SaveSamosa_bw", 50);
			game.Run ("click shop shop", "wait 1", "click Buy Buy", "click BuyJet BuyJet");
			Assert.Equal (0.1f, Y ("Shop"), 2);
			// Buy trades 50 coins for a bubble (60 to 10, 5 to 6) and BuyJet 50 samosas for a jet
			// charge (50 to 0, 3 to 4).
			Assert.Equal ((10, 6, 0, 4), (Pref ("SaveCoins_bw"), Pref ("Save_Bubble"), Pref ("SaveSamosa_bw"), Pref ("Save_Samosa")));
			game.Run ("click Store_click Store_click", "wait 1");
			Assert.Equal (0.2f, Y ("Store"), 2);
			game.Run ("click Close_Store Close_Store", "wait 1");
			Assert.Equal (50f, Y ("Store"), 1);
			game.Run ("click Back Back", "wait 1", "click showLeaderboard showLeaderboard");
			Assert.Equal (50f, Y ("Shop"), 1);
			Assert.Equal (0.2f, Y ("TryAgain"), 2);
			// Closing the store, going back from the shop and showing the leaderboard return
			// TryAgain to y 0.2 and log one leaderboard show.
			Assert.Equal (1, Count (game, "leaderboard: show"));
		}

		[Fact]
		public void StoreAsksBillingAndGrantsNothing ()
		{
			var game = Play ();
			// PlayerPrefs.All lists keys in ordinal order, so the two lists compare element by
			// element.
			var before = PlayerPrefs.All.ToList ();
			foreach (var pack in new[] { "coin100", "coin300", "coin500", "coin1000", "coin3000", "noAds" })
				game.Run ("click " + pack + " " + pack);
			Assert.Equal (6, Count (game, "refused (unpaid)"));
			Assert.Equal (before, PlayerPrefs.All.ToList ());
		}

		[Fact]
		public void SameColourLandingAndFallEndTheRunOnlyOnce ()
		{
			var game = Play ("patlu").Run ("wait 3.5");
			Assert.Equal ("Patlu_White", Texture ("patluBody"));
			// Landing on the black-tagged object with the white texture leaves the run going;
			// landing on a white one ends it.
			game.Run ("touch patluPlayer " + GameObject.FindGameObjectWithTag ("black").name, "wait 1");
			Assert.Equal (100f, Y ("Respawn"), 1);
			game.Run ("touch patluPlayer " + GameObject.FindGameObjectWithTag ("white").name, "wait 1");
			int score = Score;
			Assert.Equal (0f, Y ("Respawn"), 1);
			// The end saves the score as the high score and shows it in TotalDistLabel.
			Assert.Equal (score, Pref ("save_highscore3d"));
			Assert.Equal (score.ToString (), Get<UILabel> ("TotalDistLabel").text);
			// A later fall and closing the respawn panel neither change the score nor submit
			// again: one leaderboard submit in all.
			game.Run ("place patluPlayer 0 -10 0", "wait 1", "click Close_Respawn Close_Respawn", "wait 2");
			Assert.Equal (score, Score);
			Assert.Equal (100f, Y ("Respawn"), 1);
			Assert.Equal (1, Count (game, "leaderboard: submit"));
		}

		[Fact]
		public void BubbleKeepsASameColourLandingFromEndingTheRun ()
		{
			// With a bubble on, a same-colour landing keeps the respawn panel hidden and saves no
			// high score.
			var game = Play ().Run ("wait 3.5", "click power_click PowerUp", "touch motuPlayer " + GameObject.FindGameObjectWithTag ("white").name, "wait 2");
			Assert.Equal (100f, Y ("Respawn"), 1);
			Assert.Equal (0, Pref ("save_highscore3d"));
		}

		[Fact]
		public void RevivePriceRises50To150AndAShortPurseSpendsNothing ()
		{
			var game = Play (coins: 349);
			// Each revive price rises by 50: 349 minus 50 is 299, minus 100 is 199, minus 150 is
			// 49.
			foreach (var (price, left) in new[] { (50, 299), (100, 199), (150, 49) }) {
				game.Run ("wait 4", "place motuPlayer 0 -10 0", "wait 1");
				Assert.Equal (price.ToString (), Get<UILabel> ("CollectCoin_Respawn").text);
				game.Run ("click Respawn_Coins Respawn_Coins", "wait 0.1");
				Assert.Equal (left, Pref ("SaveCoins_bw"));
			}
			// A fourth revive at 150 with 49 coins spends nothing and scales the price label to
			// 1.5; the scene was entered four times, once plus three revives.
			game.Run ("wait 4", "place motuPlayer 0 -10 0", "wait 1", "click Respawn_Coins Respawn_Coins");
			Assert.Equal (49, Pref ("SaveCoins_bw"));
			Assert.Equal (1.5f, Find ("CollectCoin_Respawn").transform.localScale.x);
			Assert.Equal (4, Count (game, "scene: BW_3D"));
		}

		[Fact]
		public void InterstitialOnEverySecondFailNo ()
		{
			var game = Play ().Run ("wait 1", "place motuPlayer 0 -10 0", "wait 1", "click Close_Respawn Close_Respawn", "wait 2", "click shop shop");
			// After the first fail failNo is 1 and no interstitial has shown; after a replay and a
			// second fail it reads 3 with one interstitial.
			Assert.Equal ((1, 0), (Pref ("failNo"), Count (game, "interstitial")));
			game.Run ("click Replay Replay", "wait 1", "place motuPlayer 0 -10 0", "wait 1", "click Home Home");
			Assert.Equal ((3, 1), (Pref ("failNo"), Count (game, "interstitial")));
			Assert.Equal ("SelectPlayerScene", Scene);
		}

		[Fact]
		public void BuyAndBuyJetRefuseBelowFifty ()
		{
			var game = Play (coins: 49);
			PlayerPrefs.SetInt ("SaveSamosa_bw", 49);
			game.Run ("click Buy Buy", "click BuyJet BuyJet");
			// Both purchases need 50, so 49 coins and 49 samosas leave all four values as they
			// were, bubbles at 5 and charges at 3.
			Assert.Equal ((49, 5, 49, 3), (Pref ("SaveCoins_bw"), Pref ("Save_Bubble"), Pref ("SaveSamosa_bw"), Pref ("Save_Samosa")));
		}
	}
}
