/*
 * Checks the character select, the exit dialog, the title's colour cycle, the music pref, the
 * mode-select locks and the main page's scene buttons. Each test starts a fresh Game, in
 * SelectPlayerScene by default or in the named scene, and asserts on prefs, triggers, positions
 * and Engine's quit and URL records.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.Game;

namespace Game.Tests
{
	public class MenuTests
	{
		[Fact]
		public void ChoosingACharacterSavesItAndFadesIntoTheModeSelect ()
		{
			// Right after the click the scene is still SelectPlayerScene. With Patlu, a further
			// 0.6 s reaches newModeScene.
			new Game ().Run ("tap motu", "click characters AfterMotuJump");
			Assert.Equal (1, Pref ("PlayerSelected"));
			Assert.Equal ("motuselect", Get<Animator> ("characters").lastTrigger);
			Assert.False (Find ("exit").activeSelf);
			Assert.Equal ("SelectPlayerScene", Scene);
			new Game ().Run ("tap patlu", "click characters AfterPatluJump", "wait 0.6");
			Assert.Equal (2, Pref ("PlayerSelected"));
			Assert.Equal ("newModeScene", Scene);
		}

		[Fact]
		public void ATapWhileTheOverlayIsUpChoosesNothing ()
		{
			// With the exit overlay open, taps on either character leave PlayerSelected at 0 and
			// fire no trigger.
			new Game ().Run ("click exit ClickExit", "tap motu", "tap patlu");
			Assert.Equal (0, Pref ("PlayerSelected"));
			Assert.Null (Get<Animator> ("characters").lastTrigger);
		}

		[Fact]
		public void TheExitDialogSlidesInAndOutAndQuits ()
		{
			// Escape enables the Transparent sprite and slides the dialog to y 0.2; No slides it
			// back to -2. Like opens exactly one URL, built from the bundle identifier, and also
			// closes the dialog. Yes quits.
			var game = new Game ().Run ("key Escape", "wait 0.6");
			Assert.True (Get<UISprite> ("Transparent").enabled);
			Assert.Equal (0.2f, Find ("ExitDialogue").transform.position.y, 3);
			game.Run ("click No No", "wait 0.6");
			Assert.False (Get<UISprite> ("Transparent").enabled);
			Assert.Equal (-2f, Find ("ExitDialogue").transform.position.y, 3);
			game.Run ("click exit ClickExit", "click Like Like", "wait 0.6");
			Assert.Equal ("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier, Engine.openedUrls.Single ());
			Assert.Equal (-2f, Find ("ExitDialogue").transform.position.y, 3);
			game.Run ("click Yes Yes");
			Assert.True (Engine.quit);
		}

		[Fact]
		public void TheTitleTakesOneOfThreeColoursEveryThreeSeconds ()
		{
			// After 3.1 s all five title parts share one texture named "title_" plus a colour
			// word. The base's colour and the smoke's start colour must print as that same word.
			new Game ().Run ("wait 3.1");
			var texture = Get<Renderer> ("title1").material.mainTexture.name;
			var colour = texture.Substring ("title_".Length);
			Assert.All (Enumerable.Range (1, 4).Select (i => Get<Renderer> ("title" + i)), r => Assert.Equal (texture, r.material.mainTexture.name));
			Assert.All (Get<Renderer> ("title5").materials, m => Assert.Equal (texture, m.mainTexture.name));
			Assert.Equal (colour, Get<Renderer> ("base").material.color.ToString ());
			Assert.Equal (colour, Get<ParticleSystem> ("smoke").startColor.ToString ());
		}

		[Fact]
		public void TheMusicFollowsTheSoundPref ()
		{
			var game = new Game ();
			// A sound pref of 1 mutes the music and 0 unmutes it, and the change is picked up
			// within 0.1 s.
			PlayerPrefs.SetInt ("sound", 1);
			game.Run ("wait 0.1");
			Assert.True (Get<AudioSource> ("Music").mute);
			PlayerPrefs.SetInt ("sound", 0);
			game.Run ("wait 0.1");
			Assert.False (Get<AudioSource> ("Music").mute);
		}

		[Fact]
		public void LockedModesRefuseAndUnlockedOnesLoad ()
		{
			// With no unlock pref set, all three locked buttons leave the scene as it is, while
			// HelpWorld always loads.
			var game = new Game ("newModeScene").Run ("click Bw_3d Bw_3d", "click Color_3d Color_3d", "click FlipMode FlipMode");
			Assert.Equal ("newModeScene", Scene);
			Assert.True (Find ("lock1").activeSelf && Find ("lock2").activeSelf && Find ("lock3").activeSelf);
			game.Run ("click HelpWorld HelpWorld");
			Assert.Equal ("HelpScene", Scene);

			// Each pref unlocks one mode: helpover opens Bw_3d and BW_3D as mode 1, Score_Mode1
			// opens Color_3d and TestColorMode as mode 2, and Score_Mode2 opens FlipMode and
			// newLevelPage as mode 3. Each click stores its mode number as ModeNo.
			foreach (var (key, button, scene, mode) in new[] { ("helpover", "Bw_3d", "BW_3D", 1), ("Score_Mode1", "Color_3d", "TestColorMode", 2), ("Score_Mode2", "FlipMode", "newLevelPage", 3) }) {
				game = new Game ("newModeScene");
				PlayerPrefs.SetInt (key, 1);
				game.Run ("wait 0.1");
				Assert.False (Find ("lock" + mode).activeSelf);
				game.Run ("click " + button + " " + button);
				Assert.Equal (scene, Scene);
				Assert.Equal (mode, Pref ("ModeNo"));
			}
			new Game ("newModeScene").Run ("click MenuPage MenuPage");
			Assert.Equal ("SelectPlayerScene", Scene);
		}

		[Fact]
		public void TheMainPageLoadsEachScene ()
		{
			// Each button on the ModesScene page loads the scene paired with it here, and
			// Exit_game quits.
			foreach (var (button, scene) in new[] { ("Main_Page", "ModesScene"), ("Bw_2d", "BW_2D"), ("Color_2d", "COLOR_2D"), ("Bw_3d", "BW_3D"), ("Color_3d", "COLOR_3D") }) {
				new Game ("ModesScene").Run ("click " + button + " " + button);
				Assert.Equal (scene, Scene);
			}
			new Game ("ModesScene").Run ("click Exit_game Exit_game");
			Assert.True (Engine.quit);
		}
	}
}
