/*
 * Exercises the older modes COLOR_2D, BW_2D, scene1, COLOR_3D and demo through the same host.
 * Besides scene objects, it reads static fields of the game scripts, such as platform_move.count
 * and TestJump.check, which carry over between Games in the same process. Rise, Trigger and Loads
 * read vertical velocity, the last animator trigger and how often a scene was loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.Game;

namespace Game.Tests
{
	public class PrototypeTests
	{
		static float Rise (string name) { return Get<Rigidbody> (name).velocity.y; }
		static string Trigger (string name) { return Get<Animator> (name).lastTrigger; }
		/// <summary>
		/// Counts occurrences as Split pieces minus one. Output naming "scene: demo" twice splits
		/// into three pieces, giving 2.
		/// </summary>
		static int Loads (Game game, string scene) { return game.Output.ToString ().Split ("scene: " + scene).Length - 1; }

		[Fact]
		public void Color2dRunsJumpsSwapsAndEndsBelowTheKillHeight ()
		{
			// The score grows by about one per frame: 3 s gives 180, and a Play_Again followed by
			// 0.1 s gives 6.
			new Game ("ModesScene").Run ("click Color_2d Color_2d", "wait 3");
			Assert.Equal ("Score : 180", Get<GUIText> ("CurrentScore").text);
			Assert.InRange (Find ("coin(Clone)").transform.position.x, -10, 11);
			Assert.InRange (Find ("red(Clone)").transform.position.x, -10, 11);
			// UpArrow and the Jump tap together leave a rise of 20, and Change_green sets the
			// green sprite.
			new Game ("COLOR_2D").Run ("key UpArrow", "tap Jump", "click Change_green Change_green");
			Assert.Equal (20, Rise ("player"));
			Assert.Equal ("green", Get<SpriteRenderer> ("player").sprite.name);
			// Dropping below y -13 ends the run. Here it saves 62 as save_highscore and fires
			// "down" on both the failed and play animators.
			var game = new Game ("COLOR_2D").Run ("wait 1", "place player 0 -13 0", "wait 1");
			Assert.Equal (" SCORES :  62", Get<UILabel> ("Score").text);
			Assert.Equal (62, Pref ("save_highscore"));
			Assert.Equal ("down", Trigger ("failed"));
			Assert.Equal ("down", Trigger ("play"));
			game.Run ("click Play_Again Play_Again", "wait 0.1");
			Assert.Equal ("Score : 6", Get<GUIText> ("CurrentScore").text);
		}

		[Fact]
		public void Bw2dFlipsSwapsPausesWinsAndLeaves ()
		{
			// Space flips the sprite and sets gravity to +100. The first pause tap freezes red,
			// and the second restores the pause sprite and lets red move more than two units.
			var game = new Game ("ModesScene").Run ("click Bw_2d Bw_2d", "key Space", "click Change_blue Change_blue");
			Assert.True (Get<SpriteRenderer> ("player").flipY);
			Assert.Equal (100, Physics.gravity.y);
			Assert.Equal ("blue", Get<SpriteRenderer> ("player").sprite.name);
			game.Run ("tap pause");
			float x = Find ("red").transform.position.x;
			game.Run ("wait 1");
			Assert.Equal (x, Find ("red").transform.position.x);
			game.Run ("tap pause", "wait 1");
			Assert.Equal ("pause", Get<SpriteRenderer> ("pause").sprite.name);
			Assert.True (Find ("red").transform.position.x < x - 2);
			game.Run ("touch player endpoint");
			Assert.False (Find ("player").activeSelf);
			Assert.Equal ("down", Trigger ("win"));
			game.Run ("click Back_To_Main Back_To_Main");
			Assert.Equal ("newLevelPage", Scene);
			// Leaving while paused must restore a timeScale of 1.
			new Game ("BW_2D").Run ("tap pause", "click Back_To_Main Back_To_Main");
			Assert.Equal (1f, Time.timeScale);
			new Game ("BW_2D").Run ("click Exit_game Exit_game");
			Assert.True (Engine.quit);
			// Black and boundary both fail, and stop_platform must still be false afterwards.
			foreach (var fail in new[] { "black", "boundary" }) {
				new Game ("BW_2D").Run ("touch player " + fail, "wait 1");
				Assert.Equal ("down", Trigger ("levelfailed"));
				Assert.False (platform_script.stop_platform);
			}
		}

		[Fact]
		public void Scene1FlipsOnSpaceOrATapAndScrollsUntilTheBoundary ()
		{
			// Space fires upRotation, while a tap fires moveup and sets gravity to 300. A later
			// boundary fail resets gravity to -20.
			new Game ("scene1").Run ("key Space");
			Assert.Equal ("upRotation", Trigger ("player"));
			var game = new Game ("scene1").Run ("tap Jump_touch");
			Assert.Equal ("moveup", Trigger ("player"));
			Assert.Equal (300, Physics.gravity.y); // the tap's gravity holds
			game.Run ("wait 1");
			Assert.True (Find ("platform1").transform.position.x < -3);
			game.Run ("tap Jump_touch", "touch player boundary", "wait 0.1");
			Assert.Equal ("down", Trigger ("levelfailed"));
			Assert.Equal (-20, Physics.gravity.y);
		}

		[Fact]
		public void Color3dFlipsSnapsColoursAndFails ()
		{
			// Touching yellow pins the ball at y -2 without failing. Switching to red while that
			// touch is still on retextures all five parts to foxRed, stores color_value = 2 and
			// fails.
			var game = new Game ("ModesScene").Run ("click Color_3d Color_3d", "key Space", "touch player yellow");
			Assert.Equal (10, Rise ("player"));
			Assert.Equal ("moveup", Trigger ("player"));
			Assert.Equal (-2, Find ("player").transform.position.y);
			Assert.Null (Trigger ("levelfailed"));
			game.Run ("click Change_Red Change_Red", "wait 0.1");
			foreach (var part in new[] { "part1", "part2", "part3", "part4", "part5" })
				Assert.All (Get<Renderer> (part).materials, m => Assert.Equal ("foxRed", m.mainTexture.name));
			Assert.Equal (2, Pref ("color_value"));
			Assert.Equal ("down", Trigger ("levelfailed"));
			game.Run ("click Play_Again Play_Again", "wait 0.1", "touch player endpoint");
			Assert.False (Find ("player").activeSelf);
			Assert.Equal ("windown", Trigger ("win"));
			foreach (var fail in new[] { "black", "boundary" }) {
				new Game ("COLOR_3D").Run ("touch player " + fail);
				Assert.Equal ("down", Trigger ("levelfailed"));
			}
		}

		[Fact]
		public void TheFirstTapInColor3dPushesTheBallUpAndTheNextDown ()
		{
			// check counts taps: the first sets a rise of 10, and the second sets it to 0.
			var game = new Game ("COLOR_3D").Run ("tap TestJump");
			Assert.Equal (10, Rise ("player"));
			Assert.Equal (1, TestJump.check);
			game.Run ("tap TestJump");
			Assert.Equal (0, Rise ("player"));
			Assert.Equal (2, TestJump.check);
		}

		[Fact]
		public void DemoSpawnsScrollsJumpsSwapsAndRestartsOnTheOtherColour ()
		{
			// After 3 s there are exactly three clones and the base has scrolled past x -14. A red
			// touch after Space swaps the sprite to green, then back to red within 2.1 s, by which
			// point demo has loaded a second time.
			var game = new Game ("demo").Run ("key UpArrow", "wait 3");
			Assert.Equal (10, Rise ("player"));
			Assert.Equal (3, Engine.Objects.Count (g => g.name.EndsWith ("(Clone)")));
			Assert.True (Find ("base").transform.position.x < -14);
			game.Run ("key Space", "touch player red(Clone)", "wait 1.9");
			Assert.Equal ("green", Get<SpriteRenderer> ("player").sprite.name);
			game.Run ("wait 0.2");
			Assert.Equal ("red", Get<SpriteRenderer> ("player").sprite.name);
			Assert.Equal (2, Loads (game, "demo"));
		}

		[Fact]
		public void EachSpriteColourFailsOnTheOthers ()
		{
			var colours = new[] { "red", "blue", "green" };
			// Twenty seconds gives COLOR_2D time to spawn every colour. Each pair is left and
			// followed by 1.5 s so the next touch starts clean, and the player's collider stays
			// enabled only on a matching platform.
			var color2d = new Game ("COLOR_2D").Run ("wait 20");
			foreach (var sprite in colours)
				foreach (var platform in colours) {
					string change = "click Change_" + sprite + " Change_" + sprite;
					color2d.Run (change, "touch player " + platform + "(Clone)");
					Assert.True (Get<BoxCollider> ("player").enabled == (sprite == platform), "COLOR_2D " + sprite + " on " + platform);
					color2d.Run ("leave player " + platform + "(Clone)", "wait 1.5");
				}
			foreach (var sprite in colours)
				foreach (var platform in colours) {
					// BW_2D fails only when the sprite and platform colours differ.
					new Game ("BW_2D").Run ("click Change_" + sprite + " Change_" + sprite, "touch player " + platform);
					Assert.True ((Trigger ("levelfailed") == null) == (sprite == platform), "BW_2D " + sprite + " on " + platform);
				}
			foreach (var sprite in new[] { "red", "green" })
				foreach (var platform in new[] { "red", "green" }) {
					// In demo, Space switches to green. A matching touch keeps the load count at
					// 1, while a mismatch reloads the scene.
					var game = new Game ("demo").Run ("wait 5", sprite == "green" ? "key Space" : "", "touch player " + platform + "(Clone)", "wait 2.1");
					Assert.True ((Loads (game, "demo") == 1) == (sprite == platform), "demo " + sprite + " on " + platform);
				}
		}

		[Fact]
		public void ABetterScoreAloneReplacesSaveHighscore ()
		{
			// After 2 s the score is 122 and is saved. The next run's 61 leaves both the pref and
			// the HighScoreValue label at 122, and a 3 s run's 181 replaces it.
			var game = new Game ("COLOR_2D").Run ("wait 2", "place player 0 -13 0", "wait 0.1");
			Assert.Equal (122, Pref ("save_highscore"));
			game.Run ("click Play_Again Play_Again", "wait 1", "place player 0 -13 0", "wait 0.1");
			Assert.Equal (" SCORES :  61", Get<UILabel> ("Score").text);
			Assert.Equal (122, Pref ("save_highscore"));
			Assert.Equal (" 122", Get<UILabel> ("HighScoreValue").text);
			game.Run ("click Play_Again Play_Again", "wait 3", "place player 0 -13 0", "wait 0.1");
			Assert.Equal (181, Pref ("save_highscore"));
		}

		[Fact]
		public void TheSpeedStepsAt500And1000Frames ()
		{
			var game = new Game ("COLOR_2D");
			foreach (var (frame, speed, gap) in new[] { (499, 5.5f, 2.7f), (500, 7.5f, 2.2f), (999, 7.5f, 2.2f), (1000, 9f, 1.5f) }) {
				// Waiting the remaining frames divided by 60 lands exactly on the target count. At
				// 499 frames the values are 5.5 and 2.7, at 500 they are 7.5 and 2.2, and at 1000
				// they are 9 and 1.5.
				game.Host.Wait ((frame - platform_move.count) / 60f);
				Assert.Equal (frame, platform_move.count);
				Assert.Equal (speed, Script1.move_distance);
				Assert.Equal (gap, platform_move.wait_time);
			}
		}

		[Fact]
		public void ThePauseToggleRefusesASpriteThatIsNeitherPauseNorResume ()
		{
			// With the toggle's sprite swapped to one named retry, a tap leaves timeScale at 1,
			// keeps the sprite and plays no sound.
			var game = new Game ("BW_2D");
			var toggle = Get<SpriteRenderer> ("pause");
			toggle.sprite = new Sprite ("retry");
			game.Run ("tap pause");
			Assert.Equal (1, Time.timeScale);
			Assert.Equal ("retry", toggle.sprite.name);
			Assert.False (Get<AudioSource> ("pause").isPlaying);
		}
	}
}
