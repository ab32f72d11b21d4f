// The flip scenes: newLevelPage (the level page), RollBall (levels 1-10, the tutorial platforms)
// and ReverseRollBall (levels 11-20, a platform set per level).
using UnityEngine;
using static Play.Layout;
using static Play.OnClickLayout;

namespace Play
{
	public static partial class Scenes
	{
		public static void newLevelPage ()
		{
			MainCamera ();
			var page = Obj ("levelpage", 95).With<Rigidbody> ()
				.With<Level_coll_detect> ().With<Change_script> ().With<levelPageDrag> ();
			Obj ("swipe").With<LevelPageSwipe> (s => s.levelpage = page);
			for (int i = 1; i <= 20; i++)
				Widget (i.ToString (), "level lock", page, 2 * i - 21).Box ().With<LoadLevel> ();
			Button ("Back", page.Get<Level_coll_detect> (), null, -8, 4);
			Obj ("Home", 8, 4).Box ().With<LevelLoad> (l => l.LevelName = "SelectPlayerScene");
		}

		public static void RollBall ()
		{
			// Reverse_Demo with no platform sets: levels 1-10 spawn none.
			var menu = FlipLevel<Ball_move, Pause_Forward> (new GameObject[0]);
			Obj ("hand", tag: "hand").With<Animator> ();
			Obj ("hand_blue", tag: "hand_blue").With<Animator> ();
			var hints = new GameObject[4];
			for (int i = 0; i < 4; i++)
				hints [i] = Obj ("hint" + (i + 1), 0, 20, 0, tag: "hint" + (i + 1)).Box ().With<Animator> ();
			FlipPlatform<Platform1> ("Platform1", -30, "yellow", hints [0]);
			FlipPlatform<Platform5> ("Platform5", 0, "red", hints [1]);
			FlipPlatform<Platform9> ("Platform9", 20, "yellow", null);
			FlipPlatform<Platform6> ("Platform6", 40, "green", hints [3]);
			foreach (var tag in new[] { "yellow", "red", "green", "black", "endpoint" })
				Obj (tag, 60, -2, tag: tag).Box ().With<platform_script> (p => p.displace_by = 10);
			menu.hints = hints;
		}

		public static void ReverseRollBall ()
		{
			var sets = new GameObject[10];
			for (int i = 0; i < 10; i++) {
				sets [i] = Obj ("Level" + (i + 11), 0, -4, 5).With<Reverse_Platform> (p => p.displace_by = 10);
				foreach (var tag in new[] { "yellow", "red", "green", "black", "endpoint" })
					Obj (tag, 0, 0, 0, sets [i], tag).Box ();
				sets [i].Prefab ();
			}
			FlipLevel<Ball_Reverse_move, pauseReverse> (sets);
		}

		/// <summary>What both flip levels hold: Reverse_Demo with these platform sets, its cloud and
		/// music, the two characters with the move script M and each its colour buttons' button3d, the
		/// tap area, the pause button and its panel with script P, the end panels and the boundary.
		/// Returns the panel's script.</summary>
		static P FlipLevel<M, P> (GameObject[] platformSets) where M : MonoBehaviour where P : MonoBehaviour
		{
			var demo = Obj ("Reverse_Demo").With<Reverse_Demo> (d => {
				d.platforms = platformSets;
				d.cloud = Obj ("cloud").Prefab ();
				d.cloud_pos = Obj ("cloud_pos", 0, 8).transform;
				d.MotuSound = Obj ("MotuSound").With<AudioSource> ().Get<AudioSource> ();
				d.PlayAreaSound = Obj ("PlayAreaSound").With<AudioSource> ().Get<AudioSource> ();
			}).Get<Reverse_Demo> ();
			// Both play on awake; Reverse_Demo keeps the chosen character's music.
			demo.MotuSound.Play ();
			demo.PlayAreaSound.Play ();
			var transparent = Widget ("Transparent");
			transparent.Get<UISprite> ().enabled = false;
			foreach (var name in new[] { "ButtonSound", "jumpSound", "WrongColorSound", "gapFallingSound", "ColorTransformSound" })
				Obj (name).With<AudioSource> ();
			var buttonSound = Find ("ButtonSound").Get<AudioSource> ();
			Obj ("smokeParticle").With<ParticleSystem> ();
			Obj ("WrongBlastParticle").With<ParticleSystem> ();
			Obj ("levelfailed").With<Animator> ().With<Retry_script> (r => r.buttonSound = buttonSound);
			Obj ("level_win", tag: "win").With<Animator> ().With<Retry_script> (r => r.buttonSound = buttonSound);
			Obj ("boundary", 0, -22, tag: "boundary").Box (true);
			var menu = Obj ("pause", 0, 100).With<P> ().Get<P> ();
			var pauseButton = Button ("Pause", menu, null, 8, 4);

			var motuParts = FlipParts ("motuFlip", "Motu_yellow");
			var patluParts = FlipParts ("patluFlip", "Patlu_Yellow");
			// Both placed; Reverse_Demo, laid out before them, hides the one not chosen.
			var motu = demo.motu = motuParts [0].gameObject;
			var patlu = demo.patlu = patluParts [0].gameObject;
			foreach (var character in new[] { motu, patlu }) {
				var move = character.AddComponent<M> ();
				Set (move, "transparent", transparent);
				Set (move, "pause", pauseButton);
				Set (move, "myRenderer1", motuParts);
				Set (move, "myRenderer2", patluParts);
				Set (move, "smokeParticle", Find ("smokeParticle").Get<ParticleSystem> ());
				Set (move, "WrongBlastParticle", Find ("WrongBlastParticle").Get<ParticleSystem> ());
				foreach (var name in new[] { "jumpSound", "WrongColorSound", "gapFallingSound" })
					Set (move, name, Find (name).Get<AudioSource> ());
			}
			// Laid out after the characters: its gravity, written last each frame, is the one that holds.
			var touch = Obj ("jump_touch").Box ().With<Ball_jump> (j => {
				j.motuAnim = motu.Get<Animator> ();
				j.patluAnim = patlu.Get<Animator> ();
				j.jumpSound = Find ("jumpSound").Get<AudioSource> ();
			});

			// Each colour button calls both characters' button3d; only the shown one is active.
			foreach (var (character, parts, textures) in new[] {
				(motu, motuParts, new[] { Tex ("Motu_yellow"), Tex ("Motu_red"), Tex ("Motu_green") }),
				(patlu, patluParts, new[] { Tex ("Patlu_Yellow"), Tex ("Patlu_red"), Tex ("Patlu_Green") }) })
				character.With<button3d> (b => {
					b.myRenderer = parts;
					b.textures = textures;
					b.ColorTransformSound = Find ("ColorTransformSound").Get<AudioSource> ();
					b.buttonSound = buttonSound;
				});
			foreach (var (name, x) in new[] { ("Yellow", -8f), ("Red", -7f), ("Green", -6f) })
				Button (name, motu.Get<button3d> (), null, x, -4).With<OnClick> (c => c.target = patlu.Get<button3d> ());

			Set (menu, "buttonSound", buttonSound);
			Set (menu, "pause", menu.gameObject);
			Set (menu, "motu", motu);
			Set (menu, "patlu", patlu);
			Set (menu, "jump_touch", touch);
			Set (menu, "transparent", transparent);
			return menu;
		}

		/// <summary>A flip character under its parent (turned by the onFlip / onFlipDown events): its own
		/// renderer and four parts, the last with two materials, all in the character's yellow.</summary>
		static Renderer[] FlipParts (string name, string texture)
		{
			var character = Obj (name, 0, 0, 0, Obj (name + "Parent")).Box ()
				.With<Rigidbody> ().With<Animator> ();
			var parts = new Renderer[5];
			for (int i = 0; i < 5; i++)
				parts [i] = (i == 0 ? character : Obj (name + "Part" + i, 0, 0, 0, character)).With<MeshRenderer> ().Get<Renderer> ();
			parts [4].materials = new[] { new Material (), new Material () };
			foreach (var part in parts)
				foreach (var m in part.materials)
					m.mainTexture = Tex (texture);
			return parts;
		}

		/// <summary>A tutorial platform scrolling left; its hint's button calls its hint1_moveup.</summary>
		static void FlipPlatform<T> (string name, float x, string tag, GameObject hint) where T : MonoBehaviour
		{
			var platform = Obj (name, x, -2, 0, tag: tag).Box ().With<T> ();
			Set (platform.Get<T> (), "displace_by", 10f);
			if (hint != null)
				hint.With<OnClick> (c => c.target = platform.Get<T> ());
		}
	}
}
