/*
 * Plays the tutorial scene reached by choosing Motu and opening HelpWorld from the mode select. It
 * checks the help popups, Motu's texture, whether platform1 scrolls, the score and the helpover
 * pref. Tutorial builds that start. PastTheBase is a whole script of newline-separated commands,
 * passed to Run as a single argument, that plays the intro and the base's hint so a test can begin
 * on the platforms.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Game.Tests.Game;

namespace Game.Tests
{
	public class HelpTests
	{
		/// <summary>Motu chosen, then the tutorial from the mode select.</summary>
		static Game Tutorial ()
		{
			// HelpWorld needs no unlock, so a fresh character choice is enough to reach HelpScene.
			return new Game ().Run ("tap motu", "click characters AfterMotuJump", "wait 1", "click HelpWorld HelpWorld", "wait 0.1");
		}

		/// <summary>The intro, then the base's hint played: colour, then jump; Motu is white.</summary>
		const string PastTheBase = "touch motuPlayer base\nwait 9.2\ntouch motuPlayer baseupcollider\nwait 2.3\ntap colorchange\ntap jump\nleave motuPlayer base";

		/// <summary>
		/// Name of the first material's texture, used to tell Motu_black from Motu_white.
		/// </summary>
		static string Texture (string name) { return Get<Renderer> (name).material.mainTexture.name; }
		static float X (string name) { return Find (name).transform.position.x; }

		[Fact]
		public void TheTutorialTeachesColourAndJumpThenStartsTheMode ()
		{
			var game = Tutorial ();
			Assert.Equal ("HelpScene", Scene);
			Assert.True (Find ("motuPlayer").activeSelf);
			Assert.False (Find ("patluPlayer").activeSelf);
			Assert.Equal ("Motu_black", Texture ("motuPlayer"));

			// On the base, the popup reaches y 0.4 after 1.6 s with its text ending in "color of
			// motu". After the upper collider and 2.3 s more, the popup has moved to y 100 and
			// ColorChangeHelp is shown instead.
			game.Run ("touch motuPlayer base", "wait 1.6");
			Assert.Equal (0.4f, Find ("HelpPopUp").transform.position.y, 2);
			Assert.EndsWith ("color of motu", Get<UILabel> ("HelpText").text);
			game.Run ("wait 7.6", "touch motuPlayer baseupcollider", "wait 2.3");
			Assert.True (Find ("ColorChangeHelp").activeSelf); // platform1 is black, as Motu
			Assert.Equal (100f, Find ("HelpPopUp").transform.position.y, 2);

			// The colour tap turns Motu from black to white and brings up jumpHelp. The jump then
			// fires jump_up, hides the help and lets platform1 move left again.
			game.Run ("tap colorchange");
			Assert.Equal ("Motu_white", Texture ("motuPlayer"));
			Assert.True (Find ("jumpHelp").activeSelf);
			float x = X ("platform1");
			game.Run ("tap jump", "wait 0.5");
			Assert.Equal ("jump_up", Get<Animator> ("motuPlayer").lastTrigger);
			Assert.False (Find ("jumpHelp").activeSelf);
			Assert.True (X ("platform1") < x);

			// Passing platform4's upper collider shows start_btn after 0.7 s. Its click stores
			// helpover = 1 and loads BW_3D.
			game.Run ("leave motuPlayer base", "touch motuPlayer platform4", "touch motuPlayer upcollider4", "wait 0.7");
			Assert.True (Find ("start_btn").activeSelf);
			game.Run ("click start_btn startAfterHelp_click");
			Assert.Equal (1, Pref ("helpover"));
			Assert.Equal ("BW_3D", Scene);
		}

		[Fact]
		public void EachPlatformHintStopsPlayUntilTheAskedTap ()
		{
			// While jumpHelp is up, a colour tap still changes Motu's texture, but platform1 and
			// the score stay frozen.
			var game = Tutorial ().Run (PastTheBase, "touch motuPlayer platform1", "touch motuPlayer upcollider1", "wait 0.3");
			// platform2 is white, as Motu: jump first, then the colour change in the air
			float x = X ("platform1");
			string score = Get<UILabel> ("Score").text;
			Assert.True (Find ("jumpHelp").activeSelf);
			game.Run ("tap colorchange", "wait 0.5");
			Assert.Equal ("Motu_white", Texture ("motuPlayer"));
			Assert.Equal (x, X ("platform1"));
			Assert.Equal (score, Get<UILabel> ("Score").text);

			// The jump hides the help, yet platform1 waits until Motu leaves it. Then
			// ColorChangeHelp makes Motu kinematic and freezes the platform until the asked colour
			// tap restores both.
			game.Run ("tap jump", "wait 0.5");
			Assert.False (Find ("jumpHelp").activeSelf);
			Assert.Equal (x, X ("platform1")); // held until Motu leaves platform1
			game.Run ("leave motuPlayer platform1", "wait 0.9");
			Assert.True (Find ("ColorChangeHelp").activeSelf);
			Assert.True (Get<Rigidbody> ("motuPlayer").isKinematic);
			x = X ("platform1");
			game.Run ("wait 0.5");
			Assert.Equal (x, X ("platform1"));
			game.Run ("tap colorchange", "wait 0.5");
			Assert.Equal ("Motu_black", Texture ("motuPlayer"));
			Assert.False (Find ("ColorChangeHelp").activeSelf);
			Assert.False (Get<Rigidbody> ("motuPlayer").isKinematic);
			Assert.True (X ("platform1") < x);

			// platform3 is white, Motu black: only the jump
			game.Run ("touch motuPlayer platform2", "touch motuPlayer upcollider2", "wait 0.3");
			// Here Motu's colour already differs from the platform's, so only jumpHelp appears.
			x = X ("platform2");
			Assert.True (Find ("jumpHelp").activeSelf);
			Assert.False (Find ("ColorChangeHelp").activeSelf);
			game.Run ("tap jump", "wait 0.5");
			Assert.False (Find ("jumpHelp").activeSelf);
			Assert.True (X ("platform2") < x);
		}

		[Fact]
		public void AFallEndsTheRunOnceAndKeepsTheBestScore ()
		{
			// Placing Motu ten units down counts as a fall. It fires respawndown, makes Motu
			// kinematic, saves the score as save_highscore3d and copies it into both distance
			// labels.
			var game = Tutorial ().Run ("wait 1", "place motuPlayer 0 -10 0", "wait 0.5");
			string score = Get<UILabel> ("Score").text;
			Assert.Equal ("respawndown", Get<Animator> ("Respawn").lastTrigger);
			Assert.True (Get<Rigidbody> ("motuPlayer").isKinematic);
			Assert.Equal (int.Parse (score), Pref ("save_highscore3d"));
			Assert.Equal (score, Get<UILabel> ("bestDistLabel").text);
			Assert.Equal (score, Get<UILabel> ("TotalDistLabel").text);

			// Clearing the trigger by hand shows whether the fall is handled again. A null
			// trigger, an unchanged score and platform, and a single leaderboard submit in the
			// output mean it ran once.
			Get<Animator> ("Respawn").lastTrigger = null;
			float x = X ("platform1");
			game.Run ("wait 1");
			Assert.Null (Get<Animator> ("Respawn").lastTrigger);
			Assert.Equal (score, Get<UILabel> ("Score").text);
			Assert.Equal (x, X ("platform1"));
			Assert.Single (Regex.Matches (game.Output.ToString (), "leaderboard: submit"));
		}

		[Fact]
		public void TheStartButtonWaitsForTheLastPlatformAndHomeLeaves ()
		{
			// Stopping at platform2 leaves start_btn hidden, and clicking it anyway changes
			// neither helpover nor the scene.
			var game = Tutorial ().Run (PastTheBase, "touch motuPlayer platform2", "touch motuPlayer upcollider2", "wait 1");
			Assert.False (Find ("start_btn").activeSelf);
			game.Run ("click start_btn startAfterHelp_click");
			Assert.Equal (0, Pref ("helpover"));
			Assert.Equal ("HelpScene", Scene);

			// Home leaves the tutorial without marking it done.
			game.Run ("click homeBtn homeBtn_click");
			Assert.Equal ("SelectPlayerScene", Scene);
			Assert.Equal (0, Pref ("helpover"));
		}
	}
}
