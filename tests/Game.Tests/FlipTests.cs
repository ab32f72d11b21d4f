/*
 * Drives the flip mode through the Game host and checks scene names, positions, animator triggers,
 * audio and saved prefs after each run of typed commands. LevelPage and Level build the usual
 * starting point: the mode select with a character chosen and the flip mode unlocked, then a level
 * page or a started level. X and Failed read the live scene through Game's static helpers rather
 * than through a particular Game. Because of that, after a new LevelPage or Level call, every
 * later assertion looks at that newest run.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.Game;

namespace Game.Tests
{
	public class FlipTests
	{
		/// <summary>The level page reached from the mode select, with a character chosen and the flip mode open.</summary>
		static Game LevelPage (int player = 1)
		{
			// Prefs are set after the host is built but before any command runs, so the mode
			// select's buttons see them on the first click.
			var game = new Game ("newModeScene");
			// 1 shows motuFlip and 2 shows patluFlip, as the character tests below check.
			PlayerPrefs.SetInt ("PlayerSelected", player);
			// Without this unlock the FlipMode click leaves the game in newModeScene, as
			// MenuTests.LockedModesRefuseAndUnlockedOnesLoad shows.
			PlayerPrefs.SetInt ("Score_Mode2", 1);
			return game.Run ("click FlipMode FlipMode", "wait 0.1");
		}

		/// <summary>Level n loaded from the level page and started.</summary>
		static Game Level (int n, int player = 1)
		{
			// Levels up to 10 use the Load_level1 handler, which leads to RollBall, and later ones
			// use Load_level9, which leads to ReverseRollBall. For example, n = 13 sends "click 13
			// Load_level9".
			return LevelPage (player).Run ("click " + n + (n <= 10 ? " Load_level1" : " Load_level9"), "wait 0.1");
		}

		/// <summary>
		/// World x of the named object, the axis along which the levels scroll.
		/// </summary>
		static float X (string name) { return Find (name).transform.position.x; }
		/// <summary>
		/// Null while the fail animator has fired nothing, and "down" once the level is lost.
		/// </summary>
		static string Failed () { return Get<Animator> ("levelfailed").lastTrigger; }

		[Fact] // J20
		public void TheLevelPageFollowsADragAndItsButtonsLoadTheLevels ()
		{
			// A drag of two units to the left puts swipe at 59 at once, while levelpage is still
			// easing somewhere between 60 and 94. After one more second it has settled within half
			// a unit of swipe.
			var game = LevelPage ().Run ("drag 0 0 -2 0");
			Assert.Equal ("newLevelPage", Scene);
			Assert.Equal (59f, X ("swipe"), 3);
			Assert.InRange (X ("levelpage"), 60f, 94f);
			game.Run ("wait 1");
			Assert.InRange (X ("levelpage"), 59f, 59.5f);
			// Each button stores its own number as current level, and its handler chooses between
			// RollBall and ReverseRollBall.
			game.Run ("click 3 Load_level1");
			Assert.Equal ("RollBall", Scene);
			Assert.Equal (3, Pref ("current level"));
			LevelPage ().Run ("click 12 Load_level9");
			Assert.Equal ("ReverseRollBall", Scene);
			Assert.Equal (12, Pref ("current level"));
			LevelPage ().Run ("click Back Back");
			Assert.Equal ("ModesScene", Scene);
			LevelPage ().Run ("click Home Level2Load");
			Assert.Equal ("SelectPlayerScene", Scene);
		}

		[Fact] // J21
		public void ATapFlipsGravityAndATutorialPlatformStopsAtItsHint ()
		{
			// Each tap on jump_touch flips the sign of gravity at a magnitude of 80. The Space key
			// fires the same moveup trigger as a tap.
			var game = Level (1).Run ("tap jump_touch");
			Assert.Equal (new Vector3 (0, 80, 0), Physics.gravity);
			Assert.Equal ("moveup", Get<Animator> ("motuFlip").lastTrigger);
			Assert.True (Get<AudioSource> ("jumpSound").isPlaying);
			game.Run ("tap jump_touch");
			Assert.Equal (new Vector3 (0, -80, 0), Physics.gravity);
			game.Run ("key Space");
			Assert.Equal ("moveup", Get<Animator> ("motuFlip").lastTrigger);

			// After 2.1 seconds hint1 is down. Platform1 then holds still, whatever the taps,
			// until the hint's own button is clicked, which starts it moving left and stores
			// hint1_stop = 1.
			game.Run ("wait 2.1", "tap jump_touch");
			Assert.Equal ("hintdown", Get<Animator> ("hint1").lastTrigger);
			Assert.Equal (new Vector3 (0, -80, 0), Physics.gravity);
			float x = X ("Platform1");
			game.Run ("wait 0.5");
			Assert.Equal (x, X ("Platform1"));
			game.Run ("click hint1 hint1_moveup", "wait 0.5");
			Assert.True (X ("Platform1") < x);
			Assert.Equal (1, Pref ("hint1_stop"));
		}

		[Fact] // J22
		public void PauseStopsTheTutorialAndResumeGoesOn ()
		{
			// All five of these objects must hold their x while paused and must each move left
			// after Resume.
			var platforms = new[] { "Platform1", "Platform5", "Platform6", "Platform9", "yellow" };
			var game = Level (1).Run ("click Pause Pause", "wait 0.5");
			var xs = platforms.Select (X).ToArray ();
			// Pausing makes the character kinematic, and a tap during the pause fires no trigger
			// at all.
			Assert.True (Get<Rigidbody> ("motuFlip").isKinematic);
			game.Run ("tap jump_touch", "wait 0.5");
			Assert.Equal (xs, platforms.Select (X).ToArray ());
			Assert.Null (Get<Animator> ("motuFlip").lastTrigger);
			Assert.Equal (0.3f, Find ("pause").transform.position.y, 3);

			// The pause panel's Replay reloads RollBall, and Home leaves for the character select.
			game.Run ("click pause Resume", "wait 0.5", "tap jump_touch");
			Assert.All (platforms, (p, i) => Assert.True (X (p) < xs [i]));
			Assert.False (Get<Rigidbody> ("motuFlip").isKinematic);
			Assert.Equal ("moveup", Get<Animator> ("motuFlip").lastTrigger);
			game.Run ("click pause Replay");
			Assert.Equal ("RollBall", Scene);
			game.Run ("wait 0.1", "click pause Home");
			Assert.Equal ("SelectPlayerScene", Scene);
		}

		[Fact] // J23
		public void TheEndMenusCountTheirUseAndShowAnAdOnEverySecond ()
		{
			// Every end-menu button counts toward failNo, the win's Next included. In this run the
			// uses are retry (1), Next (2), play_back (3) and Home (4). The ad appears on uses 2
			// and 4, so the output ends with exactly two "interstitial" mentions, counted as the
			// number of Split pieces minus one.
			var game = Level (1).Run ("touch motuFlip black", "click levelfailed retry");
			Assert.Equal ("RollBall", Scene);
			Assert.Equal (1, Pref ("failNo"));
			Assert.DoesNotContain ("interstitial", game.Output.ToString ());
			game.Run ("wait 0.1", "touch motuFlip endpoint", "click level_win Next", "wait 0.1");
			Assert.Equal ("newLevelPage", Scene);
			Assert.Contains ("ad: interstitial shown", game.Output.ToString ());
			game.Run ("click 2 Load_level1", "wait 0.1", "click levelfailed play_back");
			Assert.Equal ("newLevelPage", Scene);
			game.Run ("wait 0.1", "click 2 Load_level1", "wait 0.1", "click levelfailed Home");
			Assert.Equal ("SelectPlayerScene", Scene);
			Assert.Equal (4, Pref ("failNo"));
			Assert.Equal (2, game.Output.ToString ().Split ("interstitial").Length - 1);
		}

		[Fact] // J24
		public void AReverseLevelSpawnsItsSetShowsTheCharacterAndPauses ()
		{
			// Level 13 with player 2 shows only patluFlip and spawns a single Level13(Clone) at x
			// 42 to 44. Pausing freezes that set and turns off the jump_touch collider; resuming
			// moves the set more than five units within half a second.
			var game = Level (13, 2);
			Assert.False (Find ("motuFlip").activeSelf);
			Assert.True (Find ("patluFlip").activeSelf);
			Assert.True (Get<AudioSource> ("PlayAreaSound").isPlaying);
			float x = X ("Level13(Clone)");
			Assert.InRange (x, 42f, 44f);
			game.Run ("click Pause Pause", "wait 0.5");
			Assert.Equal (x, X ("Level13(Clone)"));
			Assert.True (Get<Rigidbody> ("patluFlip").isKinematic);
			Assert.False (Get<BoxCollider> ("jump_touch").enabled);
			game.Run ("click pause Resume", "wait 0.5");
			Assert.True (X ("Level13(Clone)") > x + 5);
			Assert.False (Get<Rigidbody> ("patluFlip").isKinematic);

			game.Run ("touch patluFlip green", "wait 0.5");
			Assert.Equal ("down", Failed ());
			game.Run ("click pause Replay");
			Assert.Equal ("ReverseRollBall", Scene);
			game.Run ("wait 0.1", "click pause Home");
			Assert.Equal ("SelectPlayerScene", Scene);
		}

		[Fact]
		public void WithPatluChosenMotusMusicStops ()
		{
			// With Patlu chosen, MotuSound is silent and PlayAreaSound plays; with Motu chosen it
			// is the other way round.
			Level (11, 2);
			Assert.False (Get<AudioSource> ("MotuSound").isPlaying);
			Assert.True (Get<AudioSource> ("PlayAreaSound").isPlaying);
			Level (11, 1);
			Assert.True (Get<AudioSource> ("MotuSound").isPlaying);
			Assert.False (Get<AudioSource> ("PlayAreaSound").isPlaying);
		}

		[Fact]
		public void RollBallShowsTheChosenCharacterAndItTakesTheColour ()
		{
			// The Red button retextures every material of patluFlipPart4 to Patlu_red, while the
			// hidden motuFlip keeps Motu_yellow.
			Level (1, 2).Run ("click Red Change_Red");
			Assert.False (Find ("motuFlip").activeSelf);
			Assert.True (Find ("patluFlip").activeSelf);
			Assert.True (Get<AudioSource> ("PlayAreaSound").isPlaying);
			Assert.All (Get<Renderer> ("patluFlipPart4").materials, m => Assert.Equal ("Patlu_red", m.mainTexture.name));
			Assert.Equal ("Motu_yellow", Get<Renderer> ("motuFlip").material.mainTexture.name);
		}

		[Fact]
		public void AColourModePauseAndHomeDoNotHoldHint2 ()
		{
			// Pausing and going Home in the colour mode, then choosing a character, must not block
			// the flip tutorial. Hint2 still comes down once hint1 has been dismissed.
			var game = new Game ("newModeScene");
			PlayerPrefs.SetInt ("PlayerSelected", 1);
			PlayerPrefs.SetInt ("Score_Mode1", 1);
			PlayerPrefs.SetInt ("Score_Mode2", 1);
			game.Run ("click Color_3d Color_3d", "wait 0.1", "click pause Pause", "click pause Home", "tap motu", "click characters AfterMotuJump", "wait 1",
				"click FlipMode FlipMode", "wait 0.1", "click 1 Load_level1", "wait 2.2", "click hint1 hint1_moveup", "wait 1");
			Assert.Equal ("hintdown", Get<Animator> ("hint2").lastTrigger);
		}

		[Fact]
		public void TheFirstContactsAreGraceBeforeTheColourCheck ()
		{
			// RollBall checks from the 10th contact frame, ReverseRollBall from the 20th.
			foreach (var (level, graceWait) in new[] { (1, "wait 0.1334"), (11, "wait 0.3") }) {
				// At the host's 60 frames a second, the rate PrototypeTests divides by, 0.1334 s
				// is 8 frames and 0.3 s is 18. The extra 0.0167 s adds the one frame at which the
				// failure must first appear.
				Level (level).Run ("touch motuFlip red", graceWait);
				Assert.Null (Failed ());
				Level (level).Run ("touch motuFlip red", graceWait, "wait 0.0167");
				Assert.Equal ("down", Failed ());
			}
		}

		[Fact]
		public void AWrongColourPlaysItsFailSoundOnce ()
		{
			// A fail-sound position past 0.4 s after 0.8 s of contact means the clip was started
			// once and has not been restarted on each frame.
			foreach (var level in new[] { 1, 11 }) {
				Level (level).Run ("touch motuFlip red", "wait 0.8");
				Assert.Equal ("down", Failed ());
				Assert.True (Get<AudioSource> ("WrongColorSound").time > 0.4f, "level " + level);
			}
		}

		[Fact]
		public void EachColourFailsOnTheOthers ()
		{
			// Buttons and tags are in the same order, so a failure is expected exactly when c
			// differs from t. That makes 2 levels × 2 characters × 9 pairs = 36 runs.
			var buttons = new[] { "Yellow Change_Yellow", "Red Change_Red", "Green Change_green" };
			var tags = new[] { "yellow", "red", "green" };
			foreach (var level in new[] { 1, 11 })
				foreach (var (player, character) in new[] { (1, "motuFlip"), (2, "patluFlip") })
					for (int c = 0; c < 3; c++)
						for (int t = 0; t < 3; t++) {
							Level (level, player).Run ("click " + buttons [c], "touch " + character + " " + tags [t], "wait 0.5");
							Assert.True ((Failed () == "down") == (c != t), level + " " + character + " " + buttons [c] + " on " + tags [t]);
						}
		}

		[Fact]
		public void BlackFailsAtOnce ()
		{
			foreach (var level in new[] { 1, 11 }) {
				// Black fails with no wait at all: the blast plays and the Pause collider is
				// switched off. Half a second later motuFlip no longer exists, so Find returns
				// null.
				var game = Level (level).Run ("touch motuFlip black");
				Assert.Equal ("down", Failed ());
				Assert.True (Get<ParticleSystem> ("WrongBlastParticle").isPlaying);
				Assert.False (Get<BoxCollider> ("Pause").enabled);
				game.Run ("wait 0.5");
				Assert.Null (Find ("motuFlip"));
			}
		}

		[Fact]
		public void TheEndPointRaisesOpenLevelOnlyUpward ()
		{
			// open_level rises only when the won level's number plus one is higher. Winning level
			// 5 gives 6, level 3 keeps 6, level 15 gives 16, and level 12 still shows the win but
			// keeps 16.
			var game = Level (5).Run ("touch motuFlip endpoint");
			Assert.Equal ("windown", Get<Animator> ("level_win").lastTrigger);
			Assert.Equal (6, Pref ("open_level"));
			game.Run ("click level_win Next", "wait 0.1", "click 3 Load_level1", "wait 0.1", "touch motuFlip endpoint");
			Assert.Equal (6, Pref ("open_level"));
			game.Run ("click level_win Next", "wait 0.1", "click 15 Load_level9", "wait 0.1", "touch motuFlip endpoint");
			Assert.Equal (16, Pref ("open_level"));
			game.Run ("click level_win Next", "wait 0.1", "click 12 Load_level9", "wait 0.1", "touch motuFlip endpoint");
			Assert.Equal ("windown", Get<Animator> ("level_win").lastTrigger);
			Assert.Equal (16, Pref ("open_level"));
		}

		[Fact]
		public void PauseForwardRefusesWhileAHintIsDown ()
		{
			// Hint1, hint2 and hint4 come down at 2.1, 1 and 4 seconds after the previous step.
			// Each one is dismissed through a hint1_moveup handler. While any of them is down,
			// Pause leaves the character non-kinematic.
			var game = Level (1);
			foreach (var (wait, hint) in new[] { ("wait 2.1", "hint1"), ("wait 1", "hint2"), ("wait 4", "hint4") }) {
				game.Run (wait, "click Pause Pause");
				Assert.Equal ("hintdown", Get<Animator> (hint).lastTrigger);
				Assert.False (Get<Rigidbody> ("motuFlip").isKinematic);
				game.Run ("click " + hint + " hint1_moveup");
			}
			// The last hint still counts as down for about a second after its click, so only the
			// Pause after a further 1.1 s makes the character kinematic.
			game.Run ("click Pause Pause");
			Assert.False (Get<Rigidbody> ("motuFlip").isKinematic); // hint4 stays down for a second
			game.Run ("wait 1.1", "click Pause Pause");
			Assert.True (Get<Rigidbody> ("motuFlip").isKinematic);
		}

		[Fact]
		public void ThePageStaysWithinItsBounds ()
		{
			// Large drags are clamped: swipe stops at -50 going left and at 97 going right, and
			// levelpage eases to within half a unit of it.
			var game = LevelPage ().Run ("drag 0 0 -20 0");
			Assert.Equal (-50f, X ("swipe"));
			game.Run ("drag 0 0 30 0", "wait 3");
			Assert.Equal (97f, X ("swipe"));
			Assert.InRange (X ("levelpage"), 96.5f, 97f);
		}

		[Fact]
		public void ReverseDemoSpawnsTheSetOfTheCurrentLevel ()
		{
			// For each reverse level n, exactly one object whose name starts with "Level" exists,
			// named Level{n}(Clone). Its x starts within two units of 0 for level 11, of 6 for
			// level 19 and of 42 for the rest.
			for (int n = 11; n <= 20; n++) {
				Level (n);
				var sets = UnityEngine.Engine.Objects.Where (g => g.name.StartsWith ("Level")).ToList ();
				Assert.Equal ("Level" + n + "(Clone)", Assert.Single (sets).name);
				float start = n == 11 ? 0 : n == 19 ? 6 : 42;
				Assert.InRange (sets [0].transform.position.x, start, start + 2);
			}
			// Opening ReverseRollBall directly, rather than through a level button, spawns no set.
			new Game ("ReverseRollBall").Run ("wait 0.1");
			Assert.DoesNotContain (UnityEngine.Engine.Objects, g => g.name.StartsWith ("Level"));
		}
	}
}
