// The black-and-white mode: BW_3D.
using UnityEngine;
using static Play.Layout;
using static Play.OnClickLayout;

namespace Play
{
	public static partial class Scenes
	{
		/// <summary>
		/// The order matters here: the Find calls below reach only objects already laid out, so the
		/// characters come before anything that looks up their parts.
		/// </summary>
		public static void BW_3D ()
		{
			MainCamera ();
			var transparent = Widget ("Transparent");
			var all = Obj ("AllPlatforms");
			// The starting ground is 30 wide at y -3. It sits under AllPlatforms, tagged "base".
			Obj ("base", 0, -3, 0, all, "base").Scaled (30, 1, 1).Box ().With<script_platform> ();

			var motu = Character ("motu", "jet1", "bubbleMotu");
			// Both characters are laid out, but patlu starts inactive.
			var patlu = Character ("patlu", "jet2", "bubblePatlu").Inactive ();
			// Index 0 is each character's body and index 1 its legs. Only the bodies get the black
			// texture here.
			var renderers1 = new[] { Find ("motuBody").Get<Renderer> (), Find ("motuLegs").Get<Renderer> () };
			var renderers2 = new[] { Find ("patluBody").Get<Renderer> (), Find ("patluLegs").Get<Renderer> () };
			renderers1 [0].material.mainTexture = Tex ("Motu_black");
			renderers2 [0].material.mainTexture = Tex ("Patlu_Black");

			// The callback runs after AddComponent, so Script2's fields are filled before the next
			// line of the layout.
			Obj ("Script2").With<Script2> (s => {
				var black1 = Platform ("Black1", "black", 3, 3.4f);
				var white1 = Platform ("White1", "white", 3, 3.4f);
				var black2 = Platform ("Black2", "black", 2, 2.5f);
				var white2 = Platform ("White2", "white", 2, 2.5f);
				// There are seven slots but five distinct prefabs, because black1 and white2 each
				// fill two slots.
				s.obj = new[] { black1, white1, black2, white2, black1, white2, Platform ("jetBase", "jetbase", 4, 2.3f) };
				var coin = Pickup ("coin");
				// All four slots hold the same coin prefab, and all five samosa slots below share
				// one prefab.
				s.coins = new[] { coin, coin, coin, coin };
				var samosa = Pickup ("samosa");
				s.Coin_Samosa = new[] { samosa, samosa, samosa, samosa, samosa };
				s.AllPlatforms = all;
				s.motu = motu;
				s.patlu = patlu;
				// The spawn points sit to the right at x 15, with a middle one at x 10.
				s.spawnpoint = Obj ("spawnpoint", 15).transform;
				s.CoinsSpawnPnt = Obj ("CoinsSpawnPnt", 15).transform;
				s.UpSpwnPnt = Obj ("UpSpwnPnt", 15).transform;
				s.spwnPoint_mid = Obj ("spwnPoint_mid", 10).transform;
				s.cloud = Obj ("cloud").Prefab ();
				s.cloud_pos = Obj ("cloud_pos", 0, 6).transform;
				s.MotuSound = Audio ("MotuSound");
				s.PlayAreaSound = Audio ("PlayAreaSound");
			});

			// The HUD: score, run totals, the jump and colour buttons, the bubble and jet bars.
			foreach (var name in new[] { "Score", "HighScores", "CoinsLabel", "RunCoins", "RunSamosas", "BubbleCount", "JetCount" })
				Label (name);
			// These are tappable areas only: each has a box collider and no script yet. Scripts
			// are added further down.
			var jump = Obj ("jump", 6, -4).Box ();
			var colorChange = Obj ("colorchange", -6, -4).Box ();
			var powerClick = Obj ("power_click", -6, 4).Box ();
			var pauseButton = Widget ("pause", "pause", null, 6, 4).Box ();
			Obj ("help_bw");
			var helps = Obj ("Helps");
			// Both help buttons start inactive, so a click is refused until a script turns them
			// on.
			var bubbleHelp = Obj ("BubbleHelp", 0, 0, 0, helps).Box ().Inactive ();
			var jetHelp = Obj ("JetHelp", 0, 0, 0, helps).Box ().Inactive ();
			Obj ("UnLock_Mode2", 10);

			var clickSound = Audio ("buttonSound");
			var sounds = new[] { "coinSound", "ColorTransformSound", "jumpSound", "WrongColorSound", "gapFallingSound" };
			// ConvertAll keeps the array's order, so sfx[0] is coinSound through sfx[4]
			// gapFallingSound, as the assignments below rely on.
			var sfx = System.Array.ConvertAll (sounds, Audio);
			var coinParticle = Obj ("coinParticle").Prefab ();
			// Each character's player_move3d gets both renderer sets, the shared sounds and the
			// same HUD objects. Only the smoke and blast particles differ per character.
			foreach (var player in new[] { motu, patlu })
				player.With<player_move3d> (p => {
					p.myRenderer1 = renderers1;
					p.myRenderer2 = renderers2;
					p.textures1 = new[] { Tex ("Motu_white"), Tex ("Motu_black") };
					p.textures2 = new[] { Tex ("Patlu_White"), Tex ("Patlu_Black") };
					p.up_speed = 10;
					p.coinLabel = Find ("RunCoins").Get<UILabel> ();
					p.samosaLabel = Find ("RunSamosas").Get<UILabel> ();
					p.smokeParticle = Find (player == motu ? "motuSmoke" : "patluSmoke").Get<ParticleSystem> ();
					p.WrongBlastParticle = Find (player == motu ? "motuBlast" : "patluBlast").Get<ParticleSystem> ();
					p.coinSound = sfx [0];
					p.ColorTransformSound = sfx [1];
					p.jumpSound = sfx [2];
					p.WrongColorSound = sfx [3];
					p.gapFallingSound = sfx [4];
					p.coinParticle_gm = coinParticle;
					p.transparent = transparent;
					p.power_click = powerClick;
					p.pause = pauseButton;
				});
			// The help panels' buttons call both characters' player_move3d; only the shown one is active.
			foreach (var player in new[] { motu, patlu }) {
				// Each help button ends up with two OnClick bindings. Click skips the one whose
				// character is inactive, so only the shown character receives the call.
				bubbleHelp.With<OnClick> (c => c.target = player.Get<player_move3d> ());
				jetHelp.With<OnClick> (c => c.target = player.Get<player_move3d> ());
			}
			// The jump area's script holds both characters and the same jump sound as
			// player_move3d.
			jump.With<jump_bw_3d> (j => {
				j.motu = motu;
				j.patlu = patlu;
				j.up_speed = 10;
				j.jumpSound = sfx [2];
			});
			Obj ("JetPower", 0, 4).With<JetPower> (j => {
				j.power_click = powerClick;
				j.samosa_bar = Widget ("samosa_bar", "samosa_bar", null, 0, 5);
				j.motu = motu;
				j.patlu = patlu;
				// jet1 and jet2 are the jet particle objects laid out under the characters by
				// Character.
				j.jet1 = Find ("jet1");
				j.jet2 = Find ("jet2");
				j.AfterJetPowerParticle1 = Find ("motuLanding").Get<ParticleSystem> ();
				j.AfterJetPowerParticle2 = Find ("patluLanding").Get<ParticleSystem> ();
				j.jetRelease1 = Find ("jet1").Get<ParticleSystem> ();
				j.jetrelease2 = Find ("jet2").Get<ParticleSystem> ();
				j.smoke_motu = Find ("motuSmoke").Get<ParticleSystem> ();
				j.smoke_patlu = Find ("patluSmoke").Get<ParticleSystem> ();
				j.jetPowerCount = Find ("JetCount").Get<UILabel> ();
				j.JetSound = Audio ("JetSound");
			});
			// The bubble power lives on the power_click tap area, which player_move3d, pause_bw3d
			// and Respawning also hold.
			powerClick.With<Bubble> (b => {
				b.bubbleMotu = Find ("bubbleMotu");
				b.bubblePatlu = Find ("bubblePatlu");
				b.powerParticle = Obj ("bubbleParticle").Prefab ();
				b.getBubbleParticle = Obj ("getBubbleParticle").Prefab ();
				b.power_bar = Widget ("power_bar", "power_bar", null, 0, 5.5f);
				b.BubbleCount_Label = Find ("BubbleCount").Get<UILabel> ();
				b.PowerClickSound = Audio ("PowerClickSound");
				b.PowerSound = Audio ("PowerSound");
			});
			var pausePanel = Obj ("PausePanel", 0, 40);
			// The call chain returns the button object, so Get fetches the pause_bw3d that the
			// panel's buttons below target.
			var pause = pauseButton.With<pause_bw3d> (p => {
				p.buttonSound = clickSound;
				p.pause = pausePanel;
				p.jump_touch = jump;
				p.colorChange = colorChange;
				p.power_click = powerClick;
				p.motu = motu;
				p.patlu = patlu;
			}).Get<pause_bw3d> ();
			// Resume, PauseHome and PauseReplay have no scripts of their own, so Click falls
			// through to pause_bw3d.
			Button ("Resume", pause, pausePanel);
			Button ("PauseHome", pause, pausePanel, -2);
			Button ("PauseReplay", pause, pausePanel, 2);

			// The run-end panels: revive, try again, shop and store.
			var tryAgain = Obj ("TryAgain", 0, 20);
			var respawn = Obj ("Respawn", 0, 100).With<Respawning> (r => {
				r.TryAgain = tryAgain;
				r.power_click = powerClick;
				r.pause = pauseButton;
				r.motu = motu;
				r.patlu = patlu;
				// The countdown text is a GUIText on its own object named "number".
				r.number = Obj ("number").With<GUIText> ().Get<GUIText> ();
			});
			// This label starts at "50" and can be scaled by its TweenScale.
			Label ("CollectCoin_Respawn", "50", respawn).With<TweenScale> ();
			Label ("TotalCoinsRespawn", "", respawn);
			Button ("Respawn_Coins", respawn.Get<Respawning> (), respawn, -2);
			Button ("Close_Respawn", respawn.Get<Respawning> (), respawn, 2);
			Obj ("WatchVideo", 0, -1, 0, respawn).Box ().With<ShowVidioAdScrpt> ();

			Label ("TotalDistLabel", "", tryAgain);
			Label ("bestDistLabel", "", tryAgain);
			Label ("TotalCoinsLabel", "", tryAgain);
			var shopPanel = Obj ("Shop", 0, 50).With<Shop> (s => {
				s.transparent = transparent;
				s.buttonSound = clickSound;
			});
			var shop = shopPanel.Get<Shop> ();
			// The run-end buttons on TryAgain all call into the Shop script, not a script of their
			// own.
			foreach (var name in new[] { "Home", "Replay", "shop", "showLeaderboard" })
				Button (name, shop, tryAgain);
			foreach (var name in new[] { "GrandTotalCoins_Label", "BubbleCountLabel", "SamosaCountLabel", "GrandTotalSamosa" })
				Label (name, "", shopPanel);
			foreach (var name in new[] { "Buy", "BuyJet", "Back", "Store_click" })
				Button (name, shop, shopPanel);
			var storePanel = Obj ("Store", 0, 50).With<Store> ();
			foreach (var name in new[] { "coin100", "coin300", "coin500", "coin1000", "coin3000", "noAds" })
				Button (name, storePanel.Get<Store> (), storePanel);
			// Store's close button targets the Shop script, not Store.
			Button ("Close_Store", shop, storePanel);
		}

		/// <summary>A character: body and legs renderers, smoke, blast and landing particles, its jet and its bubble.</summary>
		static GameObject Character (string name, string jet, string bubble)
		{
			// The player object gets a box collider, Rigidbody and Animator. Its child names are
			// built from the given name, such as motuBody and motuSmoke, which BW_3D finds by
			// name.
			var player = Obj (name + "Player", 0, -1.5f).Box ().With<Rigidbody> ().With<Animator> ();
			Obj (name + "Body", 0, 0, 0, player).With<MeshRenderer> ();
			Obj (name + "Legs", 0, -0.5f, 0, player).With<MeshRenderer> ();
			foreach (var particle in new[] { "Smoke", "Blast", "Landing" })
				Obj (name + particle, 0, 0, 0, player).With<ParticleSystem> ();
			Obj (jet, -0.5f, 0, 0, player).With<ParticleSystem> ();
			// The bubble sprite starts hidden and is tagged "bubble".
			Obj (bubble, 0, 0, 0, player, "bubble").With<SpriteRenderer> (r => r.enabled = false);
			return player;
		}

		/// <summary>A platform prefab: pieces of depth 1 in a row at the pitch Script2 reckons with, tagged by colour.</summary>
		static GameObject Platform (string name, string tag, int pieces, float pitch)
		{
			// Pieces are centred at i × pitch and scaled pitch wide, so they abut. For example, 3
			// pieces at pitch 3.4 sit at x 0, 3.4 and 6.8, each 3.4 wide.
			var platform = Obj (name).With<script_platform> ();
			for (int i = 0; i < pieces; i++)
				Obj (name + "Piece", i * pitch, 0, 0, platform, tag).Scaled (pitch, 1, 1).Box ().With<MeshRenderer> ();
			return platform.Prefab ();
		}

		/// <summary>A coin or samosa prefab: a trigger that scrolls at the starting speed.</summary>
		static GameObject Pickup (string tag)
		{
			// The pickup is a trigger box tagged with its kind, scrolling at speed 5.
			return Obj (tag, 0, 0, 0, null, tag).Box (true).With<CoinsMove> (c => c.speed = 5).Prefab ();
		}

		static AudioSource Audio (string name)
		{
			// Each sound gets its own object named after it. The AudioSource is returned, not the
			// object.
			return Obj (name).With<AudioSource> ().Get<AudioSource> ();
		}
	}
}
