// The menu scenes: SelectPlayerScene (the start), newModeScene and ModesScene.
using UnityEngine;
using static Play.Layout;
using static Play.OnClickLayout;

namespace Play
{
	public static partial class Scenes
	{
		/// <summary>
		/// Each menu name is created with a collider before SelectPlayer is wired, so the Find
		/// lookups below return these objects by name.
		/// </summary>
		public static void SelectPlayerScene ()
		{
			MainCamera ();
			Widget ("Transparent");
			var menu = new[] { "exit", "moreGames", "SoundOn", "fbconnect", "hand", "text", "privacyPolicy" };
			foreach (var name in menu)
				Obj (name).Box ();
			var characters = Obj ("characters").With<Animator> ();
			// SelectPlayer gets two separate AudioSources on the characters object, one for each
			// sound field.
			var select = characters.AddComponent<SelectPlayer> ();
			select.exit = Find ("exit");
			select.moreGames = Find ("moreGames");
			select.SoundOn = Find ("SoundOn");
			select.fbconnect = Find ("fbconnect");
			select.hand = Find ("hand");
			select.text = Find ("text");
			select.privacyPolicy = Find ("privacyPolicy");
			select.sidehitsound = characters.AddComponent<AudioSource> ();
			select.jumponsound = characters.AddComponent<AudioSource> ();
			// Both characters are children of characters and take its Animator, so one animator
			// serves the selection of motu and patlu.
			Obj ("motu", -2, 0, 0, characters).Box ()
				.With<SpriteRenderer> (r => r.sprite = Spr ("play1"))
				.With<MotuSelect> (s => s.character_anim = characters.Get<Animator> ());
			Obj ("patlu", 2, 0, 0, characters).Box ()
				.With<SpriteRenderer> (r => r.sprite = Spr ("play2"))
				.With<PatluSelect> (s => s.character_anim = characters.Get<Animator> ());

			var dialog = Obj ("ExitDialogue", 0, -2);
			// The exit object found here is the one made in the loop above; Yes, No and Like all
			// report to this ExitButton and sit under the dialog.
			var exit = Find ("exit").AddComponent<ExitButton> ();
			exit.ExitDialogue = dialog;
			exit.AccountName = ExitButton.AccountValue.google;
			Button ("Yes", exit, dialog, -1);
			Button ("No", exit, dialog, 1);
			Button ("Like", exit, dialog, 0, -0.5f);

			var textures = new[] { Tex ("title_yellow"), Tex ("title_red"), Tex ("title_green") };
			// Five titles share three textures; only the fifth gets two materials in place of its
			// default.
			var titles = new Renderer[5];
			for (int i = 0; i < 5; i++)
				titles [i] = Obj ("title" + (i + 1), i - 2, 3).With<MeshRenderer> ().Get<Renderer> ();
			titles [4].materials = new[] { new Material (), new Material () };
			Obj ("MenuScript").With<MenuScript> (m => {
				m.myRenderer = titles;
				m.textures = textures;
				m.smoke = Obj ("smoke").With<ParticleSystem> ().Get<ParticleSystem> ();
				m.base_platform = Obj ("base", 0, -3).With<MeshRenderer> ().Get<Renderer> ();
				m.title = titles [0];
				m.play_button = Widget ("play_button", "play").Get<UISprite> ();
			});
			Music ();
		}

		/// <summary>The background music, muted and unmuted by Sound.</summary>
		static void Music ()
		{
			// Playback starts as soon as the scene is built; SelectPlayerScene and newModeScene
			// call this, ModesScene does not.
			var music = Obj ("Music").With<AudioSource> ().With<Sound> ();
			music.Get<AudioSource> ().Play ();
		}

		public static void newModeScene ()
		{
			MainCamera ();
			// The three locks go to Modes_Click, and the same object also carries ModesNew_Script;
			// all five buttons below report to that Modes_Click.
			var modes = Obj ("Modes").With<Modes_Click> (m => {
				m.lock1 = Obj ("lock1");
				m.lock2 = Obj ("lock2");
				m.lock3 = Obj ("lock3");
			}).With<ModesNew_Script> ();
			var click = modes.Get<Modes_Click> ();
			foreach (var name in new[] { "HelpWorld", "Bw_3d", "Color_3d", "FlipMode", "MenuPage" })
				Button (name, click);
			Music ();
		}

		public static void ModesScene ()
		{
			MainCamera ();
			// The button sound is the AudioSource on MainPage itself, and all six buttons report
			// to its Button_MainPage.
			var page = Obj ("MainPage").With<AudioSource> ().With<Button_MainPage> ();
			var script = page.Get<Button_MainPage> ();
			script.buttonSound = page.Get<AudioSource> ();
			foreach (var name in new[] { "Main_Page", "Bw_2d", "Color_2d", "Bw_3d", "Color_3d", "Exit_game" })
				Button (name, script);
		}

		static GameObject Find (string name) { return Host.Find (name); }
	}
}
