// The tutorial of the black-and-white mode: HelpScene.
using UnityEngine;
using static Play.Layout;
using static Play.OnClickLayout;

namespace Play
{
	public static partial class Scenes
	{
		public static void HelpScene ()
		{
			MainCamera ();
			foreach (var name in new[] { "Score", "HighScores", "TotalDistLabel", "bestDistLabel", "CoinsLabel", "TotalCoinsLabel", "TotalCoinsRespawn" })
				Label (name);
			foreach (var name in new[] { "TryAgain", "UnLock_Mode2", "power_bar" })
				Obj (name);
			Obj ("help_bw").With<Animator> ();
			Obj ("Respawn", 0, 10).With<Animator> ();

			// The base, then platforms 1-4 to its right: each with its top collider, the base with baseupcollider.
			var all = Obj ("AllPlatforms");
			var platformBase = Obj ("base", 0, 0, 0, all, "base").Box ().With<script_platform> ();
			Obj ("baseupcollider", 4, 1, 0, platformBase, "baseupcollider").Box (true);
			// Motu starts black: the base asks a colour change and a jump, platform1 a jump and a colour
			// change in the air, platforms 2 and 3 a jump; platform4 ends the tutorial.
			var tags = new[] { "black", "white", "white", "white" };
			for (int i = 1; i <= 4; i++) {
				var platform = Obj ("platform" + i, i * 10, 0, 0, all, tags [i - 1]).Box ().With<script_platform> ();
				Obj ("upcollider" + i, 4, 1, 0, platform, "upcollider").Box (true);
			}

			var motu = Player ("motuPlayer");
			var patlu = Player ("patluPlayer");
			Renderer[] motuParts = Parts (motu), patluParts = Parts (patlu);
			// Index 0 is black: after a white landing the respawn takes it with black smoke.
			Texture[] motuTextures = { Tex ("Motu_black"), Tex ("Motu_white") };
			Texture[] patluTextures = { Tex ("Patlu_Black"), Tex ("Patlu_White") };

			var help = Obj ("Help").With<startAfterhelp> (s => {
				s.motu = motu;
				s.patlu = patlu;
			});
			var popUp = Obj ("HelpPopUp", 0, 100);
			Label ("HelpText", "", popUp);
			var jumpHelp = Obj ("jumpHelp");
			var colorHelp = Obj ("ColorChangeHelp");
			var startLabel = Label ("start_label", "start");
			var startBtn = Button ("start_btn", help.Get<startAfterhelp> ());
			Button ("homeBtn", help.Get<startAfterhelp> ());
			var transparent = Widget ("Transparent");
			var powerClick = Obj ("power_click").Box ();
			var pause = Obj ("pause").Box ();
			foreach (var player in new[] { motu, patlu }) {
				var move = player.Get<player_move3d_help> ();
				move.myRenderer1 = motuParts;
				move.myRenderer2 = patluParts;
				move.textures1 = motuTextures;
				move.textures2 = patluTextures;
				move.up_speed = 10;
				move.smokeParticle = Obj ("smoke", 0, -0.5f, 0, player).With<ParticleSystem> ().Get<ParticleSystem> ();
				move.WrongBlastParticle = Obj ("WrongBlast", 0, 0, 0, player).With<ParticleSystem> ().Get<ParticleSystem> ();
				move.ColorTransformSound = player.AddComponent<AudioSource> ();
				move.jumpSound = player.AddComponent<AudioSource> ();
				move.gapFallingSound = player.AddComponent<AudioSource> ();
				move.transparent = transparent;
				move.power_click = powerClick;
				move.pause = pause;
				move.AllPlatforms = all;
				move.jumpHelp = jumpHelp;
				move.ColorChangeHelp = colorHelp;
				move.HelpPopUp = popUp;
				move.start_label = startLabel;
				move.start_btn = startBtn;
			}

			Obj ("jump", 5, -4).Box ().With<AudioSource> ().With<jump_bw_3d_help> (j => {
				j.motu = motu;
				j.patlu = patlu;
				j.up_speed = 10;
				j.jumpSound = j.GetComponent<AudioSource> ();
			});
			Obj ("colorchange", -5, -4).Box ().With<AudioSource> ().With<Color_Change_help> (c => {
				c.myRenderer1 = motuParts;
				c.myRenderer2 = patluParts;
				c.textures1 = motuTextures;
				c.textures2 = patluTextures;
				c.motu = motu;
				c.patlu = patlu;
				c.ColorTransformSound = c.GetComponent<AudioSource> ();
			});
		}

		/// <summary>A character standing on the base: its body takes the texture, its second part only shows and hides.</summary>
		static GameObject Player (string name)
		{
			var player = Obj (name, 0, 1).Box ().With<Rigidbody> ().With<Animator> ().With<MeshRenderer> ().With<player_move3d_help> ();
			Obj (name + "_parts", 0, 0, 0, player).With<MeshRenderer> ();
			return player;
		}

		static Renderer[] Parts (GameObject player)
		{
			return new[] { player.Get<Renderer> (), player.transform.GetChild (0).gameObject.Get<Renderer> () };
		}
	}
}
