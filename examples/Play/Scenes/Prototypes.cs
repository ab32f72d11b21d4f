// The prototype scenes: COLOR_2D, BW_2D, scene1, COLOR_3D and demo.
using UnityEngine;
using static Play.Layout;
using static Play.OnClickLayout;

namespace Play
{
	public static partial class Scenes
	{
		/// <summary>
		/// The player starts with the red sprite; Move_Player and Button_Script below are both
		/// handed the same three sprites.
		/// </summary>
		public static void COLOR_2D ()
		{
			Sprite red = Spr ("red"), blue = Spr ("blue"), green = Spr ("green");
			Obj ("player", -3, 1, 0, tag: "Player").Box ().With<Rigidbody> ()
				.With<SpriteRenderer> (r => r.sprite = red)
				.With<Move_Player> (m => { m.red = red; m.blue = blue; m.green = green; m.up_speed = 10; });
			Obj ("Jump", -6, -4).Box ().With<Jump> (j => j.up_speed = 10);
			// The three colour scrollers are tagged and have colliders; the coin has neither.
			GameObject r1 = Scroller ("red"), b1 = Scroller ("blue"), g1 = Scroller ("green"), coin = Scroller ("coin", false);
			Obj ("platform_move").With<platform_move> (p => {
				// Nine entries repeat the red, blue, green cycle three times, so each colour
				// appears three times; coins holds the one coin prefab twice.
				p.obj = new[] { r1, b1, g1, r1, b1, g1, r1, b1, g1 };
				p.coins = new[] { coin, coin };
				// Both spawn points sit at x 12, so platforms and coins enter from the same
				// column.
				p.spawnpoint = Obj ("spawnpoint", 12).transform;
				p.CoinsSpawnPnt = Obj ("CoinsSpawnPnt", 12).transform;
				p.cloud = Scroller ("cloud", false);
				p.cloud_pos = Obj ("cloud_pos", 10, 4).transform;
			});
			Obj ("CurrentScore", -6, 4).With<GUIText> ();
			// failed sits at y 8 and play at y -8; the score labels are parented to failed, with
			// HighScoreValue one unit below Score.
			var failed = Obj ("failed", 0, 8).With<Animator> ();
			Label ("Score", "", failed);
			Label ("HighScoreValue", "", failed, 0, -1);
			var play = Obj ("play", 0, -8).With<Animator> ();

			var buttons = Obj ("Button_Script").With<Button_Script> (b => { b.red = red; b.blue = blue; b.green = green; });
			var script = buttons.Get<Button_Script> ();
			ColourButtons (script, "Change_red", "Change_blue", "Change_green");
			Button ("Play_Again", script, play);
		}

		/// <summary>A prefab tagged with its name that scrolls left (Script1), with a collider to land on.</summary>
		static GameObject Scroller (string name, bool tagged = true)
		{
			// Untagged scrollers get no collider; Prefab is applied last, after the tag, Script1
			// and any collider are in place.
			var go = Obj (name, tag: tagged ? name : null).With<Script1> ();
			return (tagged ? go.Box () : go).Prefab ();
		}

		static void ColourButtons (MonoBehaviour script, params string[] names)
		{
			// The i-th button gets x = 4 + i at y -4: three names land at x 4, 5 and 6.
			for (int i = 0; i < names.Length; i++)
				Button (names [i], script, null, 4 + i, -4);
		}

		public static void BW_2D ()
		{
			Sprite red = Spr ("red"), blue = Spr ("blue"), green = Spr ("green");
			Obj ("player", -3, 0, 0, tag: "Player").Box ().With<Rigidbody> ()
				.With<SpriteRenderer> (r => r.sprite = red)
				.With<player_script> (p => { p.red = red; p.blue = blue; p.green = green; });
			Obj ("win", 0, 8, tag: "win").With<Animator> ();
			Obj ("levelfailed", 0, 8).With<Animator> ();
			// Five platforms, each tagged with its own name, stand 4 apart at x 0, 4, 8, 12 and
			// 16; the last is tagged endpoint.
			var tags = new[] { "red", "blue", "green", "black", "endpoint" };
			for (int i = 0; i < tags.Length; i++)
				Obj (tags [i], 4 * i, -2, tag: tags [i]).Box ().With<platform_script> (p => p.displace_by = 3);
			// The boundary at y -6 lies below the platforms at y -2.
			Obj ("boundary", 0, -6, tag: "boundary").Box ();

			var buttons = Obj ("Button_script").With<Button_script> (b => { b.red = red; b.blue = blue; b.green = green; });
			ColourButtons (buttons.Get<Button_script> (), "Change_red", "Change_blue", "Change_green");
			Sprite pause = Spr ("pause"), resume = Spr ("resume");
			// The toggle starts on the pause sprite and keeps resume as well; its own AudioSource
			// is the button sound, and Exit_game and Back_To_Main report to the same pause_script.
			var toggle = Obj ("pause", 7, 4).Box ().With<SpriteRenderer> (r => r.sprite = pause).With<AudioSource> ()
				.With<pause_script> (p => { p.pause = pause; p.resume = resume; p.buttonSound = p.GetComponent<AudioSource> (); });
			Button ("Exit_game", toggle.Get<pause_script> (), null, 6, 4);
			Button ("Back_To_Main", toggle.Get<pause_script> (), null, 5, 4);
		}

		public static void scene1 ()
		{
			Obj ("player", -3, 0, 0, tag: "Player").Box ().With<Animator> ().With<New_Player> ();
			// Laid out after the player: Jump_touch and New_Player both set Physics.gravity every frame,
			// and the tap's, written last, is the one that holds.
			Obj ("Jump_touch", 0, -4).Box ().With<Jump_touch> ();
			Obj ("levelfailed", 0, 8).With<Animator> ();
			// Unlike BW_2D these three platforms are untagged and use PlatformScript1, at x 0, 4
			// and 8.
			for (int i = 0; i < 3; i++)
				Obj ("platform" + (i + 1), 4 * i, -2).Box ().With<PlatformScript1> (p => p.displace_by = 3);
			Obj ("boundary", 0, -6, tag: "boundary").Box ();
		}

		public static void COLOR_3D ()
		{
			var textures = new[] { Tex ("fox yellow"), Tex ("foxRed"), Tex ("fox green") };
			var player = Obj ("player", -3, 0, 0, tag: "Player").Box ().With<Rigidbody> ().With<Animator> ();
			var parts = new Renderer[5];
			for (int i = 0; i < 5; i++)
				parts [i] = Obj ("part" + (i + 1), 0, 0, 0, player).With<MeshRenderer> (r => r.material.mainTexture = textures [0]).Get<Renderer> ();
			parts [4].materials = new[] { new Material { mainTexture = textures [0] }, new Material { mainTexture = textures [0] } };
			// TestBallMove gets only the first part's renderer, while button3d below gets all
			// five.
			player.With<TestBallMove> (b => { b.myRenderer = parts [0]; b.up_speed = 10; b.down_speed = 10; });
			var motu = Obj ("motu", 0, 0, 0, player).With<Animator> ();
			var patlu = Obj ("patlu", 0, 0, 0, player).With<Animator> ();
			// TestJump is handed the animators of the motu and patlu children of the player.
			Obj ("TestJump", 0, -4).Box ().With<TestJump> (j => {
				j.up_speed = 10;
				j.down_speed = 10;
				j.motuAnim = motu.Get<Animator> ();
				j.patluAnim = patlu.Get<Animator> ();
			});
			Obj ("levelfailed", 0, 8).With<Animator> ();
			Obj ("win", 0, 8, tag: "win").With<Animator> ();
			var tags = new[] { "yellow", "red", "green", "black", "endpoint" };
			for (int i = 0; i < tags.Length; i++)
				Obj (tags [i], 4 * i, -2, tag: tags [i]).Box ().With<platform_script> (p => p.displace_by = 3);
			Obj ("boundary", 0, -6, tag: "boundary").Box (true);

			var colours = Obj ("button3d");
			var picker = colours.AddComponent<button3d> ();
			picker.myRenderer = parts;
			picker.textures = textures;
			picker.ColorTransformSound = colours.AddComponent<AudioSource> ();
			picker.buttonSound = colours.AddComponent<AudioSource> ();
			ColourButtons (picker, "Change_Yellow", "Change_Red", "Change_green");
			// Play_Again goes under levelfailed, looked up by name after it was created above.
			Button ("Play_Again", picker, Find ("levelfailed"));
		}

		public static void demo ()
		{
			// demo uses only red and green, with no jump or colour buttons; new_instantiate spawns
			// the two scrollers from x 12, y -2.
			Sprite red = Spr ("red"), green = Spr ("green");
			Obj ("player", -3, 0).Box ().With<Rigidbody> ()
				.With<SpriteRenderer> (r => r.sprite = red)
				.With<new_player_move> (p => { p.red = red; p.green = green; p.up_speed = 10; });
			Obj ("base", 0, -2).Box ().With<MoveBase> ();
			Obj ("new_instantiate").With<new_instantiate> (n => {
				n.obj = new[] { Scroller ("red"), Scroller ("green") };
				n.spawnPoint = Obj ("spawnPoint", 12, -2).transform;
			});
		}
	}
}
