// The colour mode: TestColorMode.
using UnityEngine;
using static Play.Layout;
using static Play.OnClickLayout;

namespace Play
{
	public static partial class Scenes
	{
		/// <summary>
		/// The Spawn object comes before the scripts that look up the character, and Respawn_Color
		/// is added only after both players have TestPlayer.
		/// </summary>
		public static void TestColorMode ()
		{
			MainCamera ();
			var allPlatforms = Obj ("AllPlatforms");
			// The starting ground sits under AllPlatforms at x 12, 30 wide and 2 deep, and moves
			// with TestPlatformMove.
			Obj ("base", 12, -1, 0, allPlatforms, "base").Scaled (30, 1, 2).Box ().With<TestPlatformMove> ();
			// A wide floor far below is tagged "endpoint".
			Obj ("endPoint", 0, -8, 0, tag: "endpoint").Scaled (400, 1, 2).Box ();
			// Both characters start with their yellow textures and are tagged "Player".
			var motu = ColorPlayer ("motuPlayer", "motu", Tex ("Motu_yellow"));
			var patlu = ColorPlayer ("patluPlayer", "patlu", Tex ("Patlu_Yellow"));
			// Index 0 is the body and index 1 the head, as laid out by ColorPlayer.
			var motuRenderers = new[] { Find ("motu_body").Get<Renderer> (), Find ("motu_head").Get<Renderer> () };
			var patluRenderers = new[] { Find ("patlu_body").Get<Renderer> (), Find ("patlu_head").Get<Renderer> () };

			// Before the scripts that look up the character (jump_color3d, TestButton, Respawn_Color):
			// TestColorSpawn's Start hides the one not chosen.
			Obj ("Spawn").With<TestColorSpawn> (s => {
				// AddComponent is called inside the callback, so both sounds live on the Spawn
				// object itself.
				s.MotuSound = s.gameObject.AddComponent<AudioSource> ();
				s.PlayAreaSound = s.gameObject.AddComponent<AudioSource> ();
				// There are ten prefabs: each colour at 3, 4 and 5 pieces, plus a 5-piece jet
				// base.
				s.platform = new[] {
					Platform ("Yellow1", "yellow", 3), Platform ("Yellow2", "yellow", 4), Platform ("Yellow3", "yellow", 5),
					Platform ("Red1", "red", 3), Platform ("Red2", "red", 4), Platform ("Red3", "red", 5),
					Platform ("Green1", "green", 3), Platform ("Green2", "green", 4), Platform ("Green3", "green", 5),
					Platform ("jetBase 1", "jetbase", 5)
				};
				s.Coins = new GameObject[4];
				for (int i = 0; i < 4; i++)
					s.Coins [i] = Pickups ("Coins" + (i + 1), "coin", i + 2);
				s.Coin_Samosa = new GameObject[5];
				for (int i = 0; i < 5; i++)
					s.Coin_Samosa [i] = Pickups ("Samosas" + (i + 1), "samosa", i + 1);
				s.AllPlatforms = allPlatforms;
				s.motu = motu;
				s.patlu = patlu;
				// The spawn points are plain Vector3 values here, while UpSpwnPnt and
				// spwnPoint_mid are transforms of laid-out objects.
				s.SpawnPoint = new Vector3 (12, 0, 0);
				s.CoinsSpawnPoint = new Vector3 (12, 1.5f, 0);
				s.UpSpwnPnt = Obj ("UpSpwnPnt", 12, 4).transform;
				s.spwnPoint_mid = Obj ("spwnPoint_mid", 6).transform;
			});

			// The HUD and the buttons the scripts turn on and off.
			var transparent = Widget ("Transparent");
			// The AudioSource is added before TestColorJump, so GetComponent in the callback finds
			// it.
			var jump = Obj ("jump", -6, -4).Box ().With<AudioSource> ()
				.With<TestColorJump> (j => {
					j.motu = motu;
					j.patlu = patlu;
					j.upforce = 8;
					j.jumpSound = j.GetComponent<AudioSource> ();
				});
			// jump_color3d's own tap area.
			Obj ("jump_color3d", -5, -4).Box ().With<AudioSource> ().With<jump_color3d> (j => {
				j.up_speed = 8;
				j.jumpSound = j.GetComponent<AudioSource> ();
			});
			var bubble = Obj ("Bubble", 6, -4).Box ();
			// The pause button gets its AudioSource now; pause_color3d, added later, takes it as
			// buttonSound.
			var pauseButton = Obj ("pause", 7, 4).Box ().With<AudioSource> ();
			var samosaBar = Widget ("samosa_bar", "bar", null, 0, 4.5f);
			var jetPowerCount = Label ("jetPowerCount", "", null, 4, 4.5f);
			var totalSamosa = Label ("TotalSamosa", "", null, 5, 4.5f);
			// The Bubble button serves as JetPower_Color's power_click. Its particle and jet
			// objects are found by the names ColorPlayer built.
			Obj ("JetPower", 0, 4).With<AudioSource> ().With<JetPower_Color> (j => {
				j.power_click = bubble;
				j.samosa_bar = samosaBar;
				j.motu = motu;
				j.patlu = patlu;
				j.jet1 = Find ("motu_jet");
				j.jet2 = Find ("patlu_jet");
				j.AfterJetPowerParticle1 = Find ("motu_afterJet").Get<ParticleSystem> ();
				j.AfterJetPowerParticle2 = Find ("patlu_afterJet").Get<ParticleSystem> ();
				j.jetRelease1 = Find ("motu_jetRelease").Get<ParticleSystem> ();
				j.jetrelease2 = Find ("patlu_jetRelease").Get<ParticleSystem> ();
				j.smoke_motu = Find ("motu_smoke").Get<ParticleSystem> ();
				j.smoke_patlu = Find ("patlu_smoke").Get<ParticleSystem> ();
				j.TotalSamosa = totalSamosa.Get<UILabel> ();
				j.jetPowerCount = jetPowerCount.Get<UILabel> ();
				j.JetSound = j.GetComponent<AudioSource> ();
			});
			// The two sounds added here are the Bubble object's only AudioSources, so show on
			// Bubble counts at most two playing.
			bubble.With<BubbleColor> (b => {
				b.Bubblemotu = Find ("motu_bubble");
				b.BubblePatlu = Find ("patlu_bubble");
				b.powerParticle = Obj ("powerParticle").With<ParticleSystem> ().Prefab ();
				b.getBubbleParticle = Obj ("getBubbleParticle").With<ParticleSystem> ().Prefab ();
				b.power_bar = Widget ("power_bar", "bar", null, 0, 4);
				b.power_bar.Get<UISprite> ().fillAmount = 0; // held empty until a bubble is used
				b.motu = motu;
				b.patlu = patlu;
				b.BubbleCountLabel = Label ("BubbleCountLabel", "", null, 6, -3).Get<UILabel> ();
				b.PowerClickSound = bubble.AddComponent<AudioSource> ();
				b.PowerActive = bubble.AddComponent<AudioSource> ();
			});

			// TestButton receives both characters' renderers and three textures per character, in
			// the order yellow, red, green.
			var buttons = Obj ("ColorButtons").With<AudioSource> ().With<TestButton> (t => {
				t.myRenderer1 = motuRenderers;
				t.myRenderer2 = patluRenderers;
				t.textures1 = new[] { Tex ("Motu_yellow"), Tex ("Motu_red"), Tex ("Motu_green") };
				t.textures2 = new[] { Tex ("Patlu_Yellow"), Tex ("Patlu_red"), Tex ("Patlu_Green") };
				t.buttonSound = t.GetComponent<AudioSource> ();
			}).Get<TestButton> ();
			// The three colour buttons route their clicks to TestButton through OnClick, at x 2, 3
			// and 4.
			var yellow = ColorButton ("ChangeYellow", buttons, 2);
			var red = ColorButton ("ChangeRed", buttons, 3);
			var green = ColorButton ("ChangeGreen", buttons, 4);

			var currentScore = Label ("current_score", "0", null, 0, 4);
			var coinLabel = Label ("coinLabel", "0", null, -5, 4);
			var samosaLabel = Label ("samosaLabel", "0", null, -4, 4);
			Label ("HighScores", "", null, 2, 4);
			Obj ("help_color", 0, 10).With<Animator> ().With<help_color> ();
			Obj ("help2_label", 0, 10).With<Animator> ();
			Obj ("UnLock_Mode3", 10, 3);
			// There is no script here; Respawn_Color later finds this object by name.
			Obj ("number").With<GUIText> ();

			// The Animator comes first; Respawn_Color is added to this object after the players.
			var respawn = Obj ("Respawn", 0, 100).With<Animator> ();
			Label ("TotalCoinRespawn_color", "", respawn, -1);
			Label ("CollectCoin_Respawn_color", "", respawn, 1).With<TweenScale> ();
			var tryAgain = Obj ("TryAgain", 0, 50);
			Label ("TotalDistLabel", "", tryAgain, 0, 1);
			Label ("bestDistLabel", "", tryAgain, 0, 0.5f);
			Label ("Coins_Label", "", tryAgain, 0, 0);
			Label ("TotalCoinsLabel", "", tryAgain, 0, -0.5f);
			var shop = Obj ("Shop", 0, 50);
			Label ("GrandTotalCoins_Label", "", shop, 0, 1);
			Obj ("Store", 0, 50).With<Store> ();

			var coinParticle = Obj ("coinParticle").With<ParticleSystem> ().Prefab ();
			// Each player's TestPlayer gets the shared HUD and buttons, but only its own renderer
			// set: motu fills myRenderer1 and patlu fills myRenderer2.
			foreach (var player in new[] { motu, patlu }) {
				var renderers = player == motu ? motuRenderers : patluRenderers;
				var prefix = player == motu ? "motu" : "patlu";
				player.With<TestPlayer> (p => {
					p.smokeParticle = Find (prefix + "_smoke").Get<ParticleSystem> ();
					p.WrongBlastParticle = Find (prefix + "_blast").Get<ParticleSystem> ();
					p.coinParticle_gm = coinParticle;
					p.transparent = transparent;
					p.yellow = yellow;
					p.red = red;
					p.green = green;
					p.power_click = bubble;
					p.pause = pauseButton;
					p.AllPlatforms = allPlatforms;
					if (player == motu)
						p.myRenderer1 = renderers;
					else
						p.myRenderer2 = renderers;
					p.current_score = currentScore.Get<UILabel> ();
					p.coinLabel = coinLabel.Get<UILabel> ();
					p.samosaLabel = samosaLabel.Get<UILabel> ();
					// Three separate AudioSources are added to the player object, one per sound.
					p.coinSound = player.AddComponent<AudioSource> ();
					p.WrongColorSound = player.AddComponent<AudioSource> ();
					p.gapFallingSound = player.AddComponent<AudioSource> ();
				});
			}

			respawn.With<Respawn_Color> (r => {
				r.TryAgain = tryAgain;
				r.power_click = bubble;
				r.pause = pauseButton;
				r.motu = motu;
				r.patlu = patlu;
				// This finds the GUIText laid out earlier under the name "number".
				r.number = Find ("number").Get<GUIText> ();
			}).With<ShowVidioAdScrpt> ();
			pauseButton.With<pause_color3d> (p => {
				p.buttonSound = p.GetComponent<AudioSource> ();
				// The pause menu object is created inside the callback, at y 20.
				p.pause = Obj ("PauseMenu", 0, 20);
				p.jump_touch = jump;
				p.power_click = bubble;
				p.motu = motu;
				p.patlu = patlu;
			});
			// ShopColor sits on TryAgain, but its labels are made under the Shop object.
			tryAgain.With<AudioSource> ().With<ShopColor> (s => {
				s.samosaCountShop_color = Label ("samosaCountShop_color", "", shop, -1).Get<UILabel> ();
				s.TotalSamosaShopColor = Label ("TotalSamosaShopColor", "", shop, 1).Get<UILabel> ();
				s.BubbleCountShopLabel = Label ("BubbleCountShopLabel", "", shop, 0).Get<UILabel> ();
				s.buttonSound = s.GetComponent<AudioSource> ();
				s.transparent = transparent;
			});
		}

		/// <summary>A character: body and head renderers with its yellow texture, smoke, blast, jet and bubble.</summary>
		static GameObject ColorPlayer (string name, string prefix, Texture texture)
		{
			// Child names are prefix plus part, such as motu_body and motu_smoke, which
			// TestColorMode finds by name.
			var player = Obj (name, 0, 0, 0, tag: "Player").Box ().With<Rigidbody> ().With<Animator> ();
			foreach (var part in new[] { "_body", "_head" })
				Obj (prefix + part, 0, 0, 0, player).With<MeshRenderer> (r => r.material.mainTexture = texture);
			foreach (var part in new[] { "_smoke", "_blast", "_afterJet", "_jetRelease" })
				Obj (prefix + part, 0, 0, 0, player).With<ParticleSystem> ();
			// The jet is a bare object with no components.
			Obj (prefix + "_jet", 0, 0, 0, player);
			Obj (prefix + "_bubble", 0, 0, 0, player, "bubble").With<SpriteRenderer> (r => r.enabled = false);
			return player;
		}

		/// <summary>A colour button that TestPlayer's first-run help scales in.</summary>
		static GameObject ColorButton (string name, TestButton target, float x)
		{
			// The button starts scaled to zero and so takes up no size. Its TweenScale starts from
			// zero and is disabled until a script turns it on.
			return Button (name, target, null, x, -4).Scaled (0, 0, 0).With<TweenScale> (t => {
				t.from = Vector3.zero;
				t.enabled = false;
			});
		}

		/// <summary>A platform prefab: pieces of its colour, 3 long and 1 deep, in a row.</summary>
		static GameObject Platform (string name, string tag, int pieces)
		{
			// The root carries the colour tag too. Pieces are centred 3 apart and scaled 3 wide,
			// so 4 pieces sit at x 0, 3, 6 and 9 and abut.
			var platform = Obj (name, tag: tag).With<TestPlatformMove> ();
			for (int i = 0; i < pieces; i++)
				Obj (tag + "Piece", i * 3, 0, 0, platform, tag).Scaled (3, 1, 1).Box ().With<MeshRenderer> ();
			return platform.Prefab ();
		}

		/// <summary>A coin or samosa group prefab that CoinsMove scrolls: trigger pickups in a row.</summary>
		static GameObject Pickups (string name, string tag, int count)
		{
			// CoinsMove is on the group, so all its children scroll together. Each child is a
			// trigger tagged with its kind, at x 0 up to count − 1.
			var group = Obj (name).With<CoinsMove> (c => c.speed = 5);
			for (int i = 0; i < count; i++)
				Obj (tag, i, 0, 0, group, tag).Box (true);
			return group.Prefab ();
		}
	}
}
