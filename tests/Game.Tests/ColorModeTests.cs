/*
 * Tests the colour mode entered from the mode select, where landing on a platform that does not
 * match the player's colour ends the run. Colour saves the chosen character, the first mode as
 * won, the help stage, coins and samosas, then clicks Color_3d and stands the player on the base.
 * Land waits for a spawned piece of a colour and lands the player on it, ending with the player
 * touching nothing. Lost reads whether the respawn panel has dropped into view, and the other
 * helpers read positions and label text by object name.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Game;

namespace Game.Tests
{
	public class ColorModeTests
	{
		/// <summary>The colour mode from the mode select, with the character and the progress saved before; standing on the base.</summary>
		static Game Colour (string player = "motu", int help = 2, int coins = 0, int samosas = 0)
		{
			var game = new Game ("newModeScene");
			// "motu" is saved as 1 and any other name as 2.
			PlayerPrefs.SetInt ("PlayerSelected", player == "motu" ? 1 : 2);
			// A won first mode is what lets Color_3d open the colour mode; without it the click
			// leaves the mode select showing.
			PlayerPrefs.SetInt ("Score_Mode1", 1);
			PlayerPrefs.SetInt ("help_anim_color", help);
			PlayerPrefs.SetInt ("SaveCoins_Color", coins);
			PlayerPrefs.SetInt ("SaveSamosa_color", samosas);
			// The player starts touching the base, which the jump and landing steps rely on.
			return game.Run ("click Color_3d Color_3d", "wait 0.1", "touch " + player + "Player base");
		}

		/// <summary>Waits for a spawned platform of that colour, steps off the base and lands on it.</summary>
		static void Land (Game game, string colour, string player = "motu")
		{
			// Polls at most 120 half-second waits, 60 seconds of game time, and goes on regardless
			// if no piece shows.
			for (int i = 0; i < 120 && Find (colour + "Piece") == null; i++)
				game.Run ("wait 0.5");
			// The closing leave ends contact with the piece so the next Land starts from the air.
			game.Run ("leave " + player + "Player base", "touch " + player + "Player " + colour + "Piece", "wait 1", "leave " + player + "Player " + colour + "Piece");
		}

		/// <summary>
		/// The respawn panel rests at y 100 while hidden and comes to y 0 on a loss, so below 1
		/// means lost.
		/// </summary>
		static bool Lost { get { return Find ("Respawn").transform.position.y < 1; } }
		static float X (string name) { return Find (name).transform.position.x; }
		static float Y (string name) { return Find (name).transform.position.y; }
		static string Text (string name) { return Get<UILabel> (name).text; }

		[Fact]
		public void OpensFromTheModeSelectOnceTheFirstModeIsWon ()
		{
			new Game ("newModeScene").Run ("click Color_3d Color_3d");
			Assert.Equal ("newModeScene", Scene);
			Colour ();
			Assert.Equal ("TestColorMode", Scene);
			Assert.Equal (2, Pref ("ModeNo"));
		}

		[Fact]
		public void RunScrollsPlatformsAndCoinsCountsTheScoreAndPicksUpCoins ()
		{
			var game = Colour ().Run ("wait 2");
			// Platform pieces sit two levels under AllPlatforms.
			Assert.Equal ("AllPlatforms", Find ("yellowPiece").transform.parent.parent.name);
			float platform = X ("yellowPiece"), coin = X ("coin"), score = int.Parse (Text ("current_score"));
			game.Run ("wait 1");
			// In one second pieces and coins move 5 units left and the score gains 60.
			Assert.Equal (platform - 5, X ("yellowPiece"), 1);
			Assert.Equal (coin - 5, X ("coin"), 1);
			Assert.Equal (score + 60, int.Parse (Text ("current_score")));
			game.Run ("touch motuPlayer coin", "wait 8");
			Assert.Equal ("1", Text ("coinLabel"));
			Assert.Equal (1, Pref ("SaveCoins_Color"));
			platform = X ("yellowPiece");
			game.Run ("wait 1");
			// Once sped up, a piece covers 6.5 units in one second.
			Assert.Equal (platform - 6.5f, X ("yellowPiece"), 1); // faster after 500 frames
		}

		[Fact]
		public void ColourButtonsSetTheTextureButNotWhilePaused ()
		{
			var game = Colour ("patlu").Run ("click ChangeGreen ChangeGreen");
			var texture = Get<Renderer> ("patlu_body").material;
			Assert.Equal ("Patlu_Green", texture.mainTexture.name);
			// While paused the red button leaves the green texture; Home from the pause menu goes
			// to SelectPlayerScene.
			game.Run ("wait 7", "click pause Pause", "click ChangeRed ChangeRed");
			Assert.Equal ("Patlu_Green", texture.mainTexture.name);
			game.Run ("click pause Home");
			Assert.Equal ("SelectPlayerScene", Scene);
		}

		[Fact]
		public void WrongColourEndsTheRunWithTheRespawnPanelAndTheBestScore ()
		{
			var game = Colour ();
			Land (game, "red");
			Assert.True (Lost);
			// A wrong-colour landing hides the body and saves the score as the best, shown in
			// bestDistLabel and sent to the leaderboard; a second later the score has not moved.
			Assert.False (Get<Renderer> ("motu_body").enabled);
			int score = int.Parse (Text ("current_score"));
			Assert.Equal (score, Pref ("save_highscore_3d"));
			Assert.Equal (score.ToString (), Text ("bestDistLabel"));
			game.Run ("wait 1");
			Assert.Equal (score.ToString (), Text ("current_score"));
			Assert.Contains ("leaderboard: submit " + score, game.Output.ToString ());
		}

		[Fact]
		public void EndPointEndsTheRun ()
		{
			// Touching the end point also loses, freezes the player and saves a best above 0.
			Colour ().Run ("leave motuPlayer base", "touch motuPlayer endPoint", "wait 1");
			Assert.True (Lost);
			Assert.True (Get<Rigidbody> ("motuPlayer").isKinematic);
			Assert.True (Pref ("save_highscore_3d") > 0);
		}

		[Fact]
		public void Score7000UnlocksTheFlipMode ()
		{
			// After 118.5 seconds Score_Mode2 is 1 and the mode 3 unlock panel is at x 0.
			Colour ().Run ("wait 118.5");
			Assert.Equal (1, Pref ("Score_Mode2"));
			Assert.Equal (0, X ("UnLock_Mode3"), 1);
		}

		[Fact]
		public void FirstRunShowsTheHelpThenScalesInTheColourButtons ()
		{
			// With help stage 0 the help drops in and the base stays still until help_click; then
			// the base moves more than 4 units in one second.
			var game = Colour (help: 0).Run ("wait 1");
			Assert.Equal ("help1down", Get<Animator> ("help_color").lastTrigger);
			float x = X ("base");
			game.Run ("wait 1");
			Assert.Equal (x, X ("base"));
			game.Run ("click help_color help_click", "wait 1");
			Assert.True (X ("base") < x - 4);
			// About 14 seconds later the second help shows and the colour buttons are at full
			// scale; the stage turns 1 after 5 more seconds and 2 on a replay.
			game.Run ("wait 8", "wait 6");
			Assert.Equal ("help1down", Get<Animator> ("help2_label").lastTrigger);
			Assert.Equal (Vector3.one, Find ("ChangeGreen").transform.localScale);
			Assert.Equal (0, Pref ("help_anim_color"));
			game.Run ("wait 5");
			Assert.Equal (1, Pref ("help_anim_color"));
			game.Run ("click pause Replay", "wait 0.1");
			Assert.Equal (2, Pref ("help_anim_color"));
			Assert.Equal (Vector3.one, Find ("ChangeYellow").transform.localScale);
		}

		[Fact]
		public void AReplayBeforeTheFirstRunHelpEndsShowsItAgain ()
		{
			// A replay while stage is still 0 shows the first help again, and the buttons scale in
			// after it as before.
			var game = Colour (help: 0).Run ("wait 1", "click help_color help_click", "wait 15", "click pause Replay", "wait 0.1", "touch motuPlayer base", "wait 1");
			Assert.Equal ("help1down", Get<Animator> ("help_color").lastTrigger);
			game.Run ("click help_color help_click", "wait 15");
			Assert.Equal (Vector3.one, Find ("ChangeGreen").transform.localScale);
		}

		[Fact]
		public void TapJumpsAndADoubleTapFliesTheJetUntilTheBarIsEmpty ()
		{
			var game = Colour ().Run ("tap jump");
			// A tap jumps at speed 8; charges start at 3.
			Assert.Equal (8, Get<Rigidbody> ("motuPlayer").velocity.y);
			Assert.Equal ("jump_up", Get<Animator> ("motuPlayer").lastTrigger);
			Assert.Equal (3, Pref ("SamosaCount_Color"));
			// After 7 seconds a double tap spends one charge (3 to 2) and holds the player
			// kinematic at y 4, with the jet sound past 0.5 seconds.
			game.Run ("wait 7", "tap jump", "tap jump", "leave motuPlayer base", "wait 1");
			Assert.Equal (2, Pref ("SamosaCount_Color"));
			Assert.Equal (4, Y ("motuPlayer"), 1);
			Assert.True (Get<Rigidbody> ("motuPlayer").isKinematic);
			Assert.True (Get<AudioSource> ("JetPower").time > 0.5f); // the jet sound plays on, not restarted each frame
			game.Run ("drag 3 2 3 2.1");
			Assert.True (X ("motuPlayer") > 0.5f);
			game.Run ("wait 5", "touch motuPlayer samosa");
			Assert.Equal (1, Pref ("SaveSamosa_color"));
			// After 25 more seconds a jet base piece has spawned, the bar is empty and the jet is
			// hidden; 1.5 seconds on the player is free and a bubble click spends one of 5.
			game.Run ("wait 25");
			Assert.NotNull (Find ("jetbasePiece"));
			Assert.Equal (0, Get<UISprite> ("samosa_bar").fillAmount);
			Assert.False (Find ("motu_jet").activeSelf);
			game.Run ("wait 1.5", "click Bubble PowerUp");
			Assert.False (Get<Rigidbody> ("motuPlayer").isKinematic);
			Assert.Equal (4, Pref ("Save_Bubble_Color")); // the bubble button takes clicks after the landing
		}

		[Fact]
		public void TheJetNeedsAChargeNoRespawnNoTryAgainAndTheLastFlightEnded ()
		{
			// One argument carries both taps split by a newline; the counts below show it acting
			// as a double tap.
			const string twice = "tap jump\ntap jump";
			var game = Colour ().Run ("wait 7");
			// With no charge the double tap leaves the player free.
			PlayerPrefs.SetInt ("SamosaCount_Color", 0);
			game.Run (twice);
			Assert.False (Get<Rigidbody> ("motuPlayer").isKinematic);
			PlayerPrefs.SetInt ("SamosaCount_Color", 2);
			// From 2 charges one flight spends one; a double tap 30.2 seconds later, while
			// landing, spends none.
			game.Run (twice, "wait 30.2", twice);
			Assert.Equal (1, Pref ("SamosaCount_Color")); // landing, the flight not yet ended
			game.Run ("wait 2.5");
			Land (game, "red");
			// After a loss, and again after closing the respawn panel, a double tap spends no
			// charge.
			game.Run (twice);
			Assert.Equal (1, Pref ("SamosaCount_Color"));
			game.Run ("click Respawn Close_Respawn", twice);
			Assert.Equal (1, Pref ("SamosaCount_Color"));
		}

		[Fact]
		public void GetSamosaPowerTrades100SamosasForACharge ()
		{
			// 99 samosas buy nothing; 100 buy one charge, 3 to 4, leave 0 and set the label to
			// "4".
			var game = Colour (samosas: 99).Run ("click JetPower GetSamosaPower");
			Assert.Equal (3, Pref ("SamosaCount_Color"));
			PlayerPrefs.SetInt ("SaveSamosa_color", 100);
			game.Run ("click JetPower GetSamosaPower");
			Assert.Equal (4, Pref ("SamosaCount_Color"));
			Assert.Equal (0, Pref ("SaveSamosa_color"));
			Assert.Equal ("4", Text ("jetPowerCount"));
		}

		[Fact]
		public void BubbleKeepsTheRunOnAWrongColourFor30Seconds ()
		{
			// A bubble costs one of 5 and lets a red landing pass; 26 seconds on it is gone and a
			// red landing loses.
			var game = Colour ().Run ("click Bubble PowerUp");
			Assert.Equal (4, Pref ("Save_Bubble_Color"));
			Assert.True (Get<SpriteRenderer> ("motu_bubble").enabled);
			Land (game, "red");
			Assert.False (Lost);
			game.Run ("wait 26");
			Assert.False (Get<SpriteRenderer> ("motu_bubble").enabled);
			Land (game, "red");
			Assert.True (Lost);
		}

		[Fact]
		public void AReplayAfterABubbleLeavesTheJetFree ()
		{
			// After a bubble has run out and the run is replayed, a double tap still spends a
			// charge, 3 to 2.
			var game = Colour ().Run ("click Bubble PowerUp", "wait 31", "click pause Pause", "click pause Replay", "wait 0.1", "touch motuPlayer base", "wait 7", "tap jump", "tap jump");
			Assert.Equal (2, Pref ("SamosaCount_Color"));
		}

		[Fact]
		public void PauseFreezesThePlayAndResumeUndoesIt ()
		{
			var game = Colour ().Run ("wait 7", "click pause Pause");
			float platform = X ("yellowPiece"), coin = X ("coin");
			string score = Text ("current_score");
			game.Run ("wait 1", "tap jump");
			// Paused, the menu sits at y 0.2 and a second passes with pieces, coins and score
			// still, and a tap giving no jump.
			Assert.Equal (0.2f, Y ("PauseMenu"), 2);
			Assert.Equal (platform, X ("yellowPiece"));
			Assert.Equal (coin, X ("coin"));
			Assert.Equal (score, Text ("current_score"));
			Assert.Equal (0, Get<Rigidbody> ("motuPlayer").velocity.y);
			Assert.True (Get<Rigidbody> ("motuPlayer").isKinematic);
			game.Run ("click pause Resume", "wait 1");
			// After resume pieces and coins move more than 4 units in one second and the player is
			// free again.
			Assert.True (X ("yellowPiece") < platform - 4);
			Assert.True (X ("coin") < coin - 4);
			Assert.NotEqual (score, Text ("current_score"));
			Assert.False (Get<Rigidbody> ("motuPlayer").isKinematic);
			game.Run ("click pause Replay", "wait 0.1");
			Assert.Equal ("TestColorMode", Scene);
			// A replay restarts the score, reading "6" 0.1 seconds later.
			Assert.Equal ("6", Text ("current_score"));
			Land (game, "red");
			game.Run ("click pause Pause");
			// After a loss the pause button leaves the menu at y 20.
			Assert.Equal (20, Y ("PauseMenu"));
		}

		[Fact]
		public void RespawnCoinsSpends50Then100AndCountsDownKeepingTheScore ()
		{
			var game = Colour (coins: 160);
			Land (game, "red");
			int score = int.Parse (Text ("current_score"));
			// A coin revive costs 50 (160 to 110) and starts a countdown holding the player
			// kinematic; 2.5 seconds later it is free and the score has gained under 120.
			game.Run ("click Respawn Respawn_Coins", "wait 1.1");
			Assert.Equal (110, Pref ("SaveCoins_Color"));
			Assert.Equal ("3", Get<GUIText> ("number").text);
			Assert.True (Get<Rigidbody> ("motuPlayer").isKinematic);
			game.Run ("wait 2.5");
			Assert.False (Get<Rigidbody> ("motuPlayer").isKinematic);
			Assert.True (int.Parse (Text ("current_score")) > score);
			Assert.True (int.Parse (Text ("current_score")) < score + 120);
			game.Run ("touch motuPlayer base");
			Land (game, "red");
			game.Run ("click Respawn Respawn_Coins");
			// The second revive costs 100, leaving 10.
			Assert.Equal (10, Pref ("SaveCoins_Color"));
		}

		[Fact]
		public void TooFewCoinsSpendNothingAndTheVideoRevivesFree ()
		{
			var game = Colour (coins: 49);
			Land (game, "red");
			// With 49 coins the coin revive spends nothing and scales the price to 1.5; the video
			// revive logs the watched ad and starts the countdown free.
			game.Run ("click Respawn Respawn_Coins");
			Assert.Equal (49, Pref ("SaveCoins_Color"));
			Assert.Equal (1.5f, Find ("CollectCoin_Respawn_color").transform.localScale.x);
			game.Run ("click Respawn onWatchVideoClick", "wait 1.1");
			Assert.Contains ("ad: rewarded ad watched", game.Output.ToString ());
			Assert.Equal ("3", Get<GUIText> ("number").text);
			Assert.Equal (49, Pref ("SaveCoins_Color"));
		}

		[Fact]
		public void CloseRespawnBringsTryAgainAndBlocksTheBubbleAndJet ()
		{
			var game = Colour ().Run ("wait 7");
			Land (game, "red");
			// Closing the respawn panel shows TryAgain at y 0.15 and hides the panel at 100; the
			// jet and bubble then spend nothing, staying at 3 and 5.
			game.Run ("click Respawn Close_Respawn", "wait 1.6");
			Assert.Equal (0.15f, Y ("TryAgain"), 2);
			Assert.Equal (100, Y ("Respawn"));
			game.Run ("tap jump", "tap jump", "click Bubble PowerUp");
			Assert.Equal (3, Pref ("SamosaCount_Color"));
			Assert.Equal (5, Pref ("Save_Bubble_Color"));
		}

		[Fact]
		public void TryAgainAndShopCountFailsAndTradeCoinsAndSamosas ()
		{
			var game = Colour (coins: 60, samosas: 50);
			Land (game, "red");
			game.Run ("click Respawn Close_Respawn", "wait 1.6", "click TryAgain shop", "wait 1");
			Assert.Equal (0.2f, Y ("Shop"), 2);
			Assert.Equal (50, Y ("TryAgain"));
			// The first Buy trades 50 of 60 coins for a bubble (5 to 6); the second is refused
			// with 10 left; BuyJet_color trades 50 samosas for a charge (3 to 4).
			game.Run ("click TryAgain Buy", "click TryAgain Buy", "click TryAgain BuyJet_color");
			Assert.Equal (10, Pref ("SaveCoins_Color"));
			Assert.Equal (6, Pref ("Save_Bubble_Color"));
			Assert.Equal (0, Pref ("SaveSamosa_color"));
			Assert.Equal (4, Pref ("SamosaCount_Color"));
			// The coin100 pack is refused and the coins stay at 10.
			game.Run ("click TryAgain Store_click", "click Store coin100", "wait 1");
			Assert.Equal (0.1f, Y ("Store"), 2);
			Assert.Equal (10, Pref ("SaveCoins_Color"));
			game.Run ("click TryAgain Close_Store", "wait 1", "click TryAgain Back", "wait 1", "click TryAgain showLeaderboard");
			Assert.Equal (50, Y ("Shop"));
			Assert.Equal (0.15f, Y ("TryAgain"), 2);
			game.Run ("click TryAgain Replay");
			// After Replay failNo is 2 and one interstitial has shown.
			Assert.Equal (2, Pref ("failNo"));
			var log = game.Output.ToString ();
			Assert.Equal (1, log.Split ("ad: interstitial shown").Length - 1);
			Assert.Contains ("purchase: coin100 refused", log);
			Assert.Contains ("leaderboard: show", log);
			Assert.Equal ("TestColorMode", Scene);
		}

		[Fact]
		public void EachColourFailsOnTheTwoOthersAndNotOnItsOwn ()
		{
			var colours = new[] { "yellow", "red", "green" };
			var buttons = new[] { "ChangeYellow", "ChangeRed", "ChangeGreen" };
			// Two characters, three own colours and two others each give 12 fresh games: landing
			// on the chosen colour survives and on either other colour loses.
			foreach (var player in new[] { "motu", "patlu" })
				for (int own = 0; own < 3; own++)
					for (int other = 0; other < 3; other++) {
						if (other == own)
							continue;
						var game = Colour (player).Run ("click " + buttons [own] + " " + buttons [own]);
						Land (game, colours [own], player);
						Assert.False (Lost);
						Land (game, colours [other], player);
						Assert.True (Lost, player + " " + colours [own] + " on " + colours [other]);
					}
		}
	}
}
