// The host's part of Unity's scenes: the seven scenes (Splash, Menu, Game1 to Game3, End, Test) and their prefabs,
// built in code (there are no scene files); the art is a blank white material. Screen 800x480, 48 pixels a unit,
// camera at 0.
using System;
using UnityEngine;

/// <summary>
/// Builds every scene in code instead of loading scene files, one static method per scene, with
/// small helpers for the common shapes; each name given to Engine.AddScene in Register is what
/// Program's start argument must match.
/// </summary>
static class Scenes
{
	/// <summary>
	/// Program.Start calls this after Engine.Reset and before Engine.LoadScene, so every name is
	/// registered before the first load.
	/// </summary>
	internal static void Register()
	{
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("Menu", Menu);
		// Game1, Game2 and Game3 share the one builder, so the three scenes get identical objects
		// and differ only in the loaded scene name.
		Engine.AddScene("Game1", Game);
		Engine.AddScene("Game2", Game);
		Engine.AddScene("Game3", Game);
		Engine.AddScene("End", End);
		Engine.AddScene("Test", Test);
	}

	// ---- helpers ----

	static Material Blank() { return new Material { color = Color.white }; }

	// An object under parent (null: a scene root) at local (x, y, z).
	static GameObject Obj(string name, GameObject parent, float x, float y, float z = 0f)
	{
		// The parent is set before localPosition, so (x, y, z) is taken relative to the parent;
		// with a null parent the object is a root and its local position is also its world
		// position.
		var go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Prefab(string name, float x = 0f, float y = 0f, float z = 0f)
	{
		// Unlike Obj, the position here is set in world coordinates, and the object is always left
		// without a parent.
		var p = Engine.Prefab(name);
		p.transform.position = new Vector3(x, y, z);
		return p;
	}

	static GameObject Panel(string name)
	{
		// Program.InView takes a control's visibility from the first UIPanel above it, so anything
		// built under this object can be tapped or shown only while this panel's IsShowing is
		// true.
		var p = Prefab(name);
		p.AddComponent<UIPanel>();
		return p;
	}

	static UIButton Button(GameObject parent, string name, float x, float y, float z = 0f)
	{
		// The object name is what Program.FindInView matches, so "tap NAME" reaches this button
		// through name or a Parent/Child path.
		return Obj(name, parent, x, y, z).AddComponent<UIButton>();
	}

	static SpriteText Text(GameObject parent, string name, float x, float y, string text = "")
	{
		// The text defaults to empty; Program's show command prints it for each SpriteText in
		// view.
		var t = Obj(name, parent, x, y).AddComponent<SpriteText>();
		t.Text = text;
		return t;
	}

	static void Mesh(GameObject go)
	{
		// Program.Frames reads this MeshFilter's mesh uv for show, and the renderer's material
		// alpha when it is below 1.
		go.AddComponent<MeshFilter>();
		go.AddComponent<MeshRenderer>().material = Blank();
	}

	// An EZScreenPlacement that puts go back where it stands now, in pixels from the bottom left corner of the
	// screen, or from its top right corner.
	static void Place(GameObject go, bool topRight = false)
	{
		// Example: BtnSettings at (-7.3, -4.2) with unit 48 gives screenPos (-350.4 + 400, -201.6
		// + 240) = (49.6, 38.4) pixels from the bottom left.
		var p = go.AddComponent<EZScreenPlacement>();
		// With the 480 pixel height this is 48 pixels a unit, the same scale Program.InView uses.
		float unit = Screen.height / 10f;
		Vector3 pos = go.transform.position;
		p.screenPos = new Vector3(pos.x * unit + Screen.width / 2f, pos.y * unit + Screen.height / 2f, 0f);
		p.ignoreZ = true;
		p.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.SCREEN_LEFT;
		p.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.SCREEN_BOTTOM;
		if (topRight)
		{
			// Example: BtnPause at (7.6, 4.3) first gives (764.8, 446.4), then (-35.2, -33.6), an
			// offset back from the top right corner.
			p.screenPos -= new Vector3(Screen.width, Screen.height, 0f);
			p.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.SCREEN_RIGHT;
			p.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.SCREEN_TOP;
		}
	}

	/// <summary>
	/// Menu, Game and End each hang their controller component and most of their controls on this
	/// root.
	/// </summary>
	static GameObject UIManagerRoot()
	{
		var ui = Obj("UIManager", null, 0f, 0f);
		ui.AddComponent<UIManager>();
		return ui;
	}

	/// <summary>
	/// The AudioSource on this object becomes the click sound; UIAudioController.Start mutes it
	/// when the saved EffectSoundOn is 1.
	/// </summary>
	static void UIAudio()
	{
		var go = Obj("UIAudio", null, 0f, 0f);
		go.tag = "UIAudio";
		var click = go.AddComponent<AudioSource>();
		go.AddComponent<UIAudioController>().BtnClickSound = click;
	}

	// A list item prefab, off screen: it is made as a root before the list takes it.
	static GameObject Item(string name)
	{
		// At x -3000 the item lies far outside InView's screen test (|x| at most 800 / 2 / 48 +
		// 0.5, about 8.83), so a template that has no panel above it never shows up for tap or
		// show.
		return Prefab(name, -3000f);
	}

	// A leaderboard panel and its row.
	static GameObject LBPanel()
	{
		// Menu and End each call this, so each of those scenes gets its own leaderboard panel and
		// row template.
		var p = Panel("LBPanel");
		Obj("LBScroll", p, 0f, 0f).AddComponent<UIScrollList>();
		return p;
	}

	static GameObject LBItem()
	{
		var p = Item("LBScrollItem");
		Text(p, "Lb_FrndName", -2f, 0f);
		Text(p, "Lb_FrndScore", 2f, 0f);
		return p;
	}

	// ---- 0 Splash: the camera with the music and GameController (kept), the company logo ----

	static void Splash()
	{
		// The camera sits at z -10; the music source is set to loop and handed to GameController
		// as BackGroundSound.
		var cam = Obj("Main Camera", null, 0f, 0f, -10f);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		var music = cam.AddComponent<AudioSource>();
		music.loop = true;
		// GameController is added only here, in Splash; the templates below are all assigned to
		// its fields.
		var gc = cam.AddComponent<GameController>();
		gc.BackGroundSound = music;

		// UmbrellaTimer.Awake records this instance as the static UmbrellaTimer.GetInstance and
		// sets the circle to frame 3, the full one.
		var umb = Prefab("UmbrellaPrefab", -7.4f, 1.5f);
		Button(umb, "UmbBtn", 0f, 0f);
		Text(umb, "UmbCntTxt", 0.8f, -0.6f);
		umb.AddComponent<UmbrellaTimer>().SpriteSheet = Blank();
		gc.UmbrellaPrefab = umb;

		var buk = Prefab("BucketPrefab", -7.4f, -0.5f);
		Button(buk, "BukBtn", 0f, 0f);
		Text(buk, "BukCntTxt", 0.8f, -0.6f);
		gc.BucketPrefab = buk;

		var freeze = Prefab("FreezeTimerPrefab", 7f, 2f);
		Text(freeze, "FreezTimeProTxt", 0f, 0f);
		gc.FreezeTimerPrefab = freeze;

		var mul = Prefab("ScoreMulTimerPrefab", 7f, 0.5f);
		Text(mul, "ScoreMulProTxt", 0f, 0f);
		Text(mul, "TimeAmnt", 0f, -0.6f);
		gc.ScoreMulTimerPrefab = mul;

		// SFX plays this AudioSource only when EffectSoundOn is 0, and hands itself back to
		// GameController.SFXQueue after its four frames.
		var sfx = Prefab("SFXPrefab");
		sfx.AddComponent<AudioSource>();
		sfx.AddComponent<SFX>().SpriteSheet = Blank();
		gc.SFXPrefab = sfx;

		gc.gameOverPanelPrefab = Panel("GameOverPanel");

		var heart = Prefab("HartAniPrefab");
		heart.AddComponent<heartAni>().SpriteSheet = Blank();
		gc.HartAniPrefab = heart;

		// tutorialAnimation.Awake moves the object to (0, 0, 1) and disables its renderer until
		// SetAnimation is called.
		var tut = Prefab("TutorialPrefab", 0f, 0f, -1f);
		tut.AddComponent<tutorialAnimation>().SpriteSheet = Blank();
		gc.TutorialPrefab = tut;

		Obj("CompanyLogo", null, 0f, 0f).AddComponent<LogoAnimation>().SpriteSheet = Blank();
	}

	// ---- 1 Menu: the menu buttons under UIManager with PanelMain and its panels, the logo, UIAudio ----

	static void Menu()
	{
		var ui = UIManagerRoot();
		var pm = ui.AddComponent<PanelMain>();

		// TutBtn is a child of BtnPlay, so its full path is "BtnPlay/TutBtn", 1.3 units below the
		// play button.
		var play = Button(ui, "BtnPlay", 0f, -1.5f).gameObject;
		Place(play);
		Button(play, "TutBtn", 0f, -1.3f);
		// At (-600, -600) with no panel above it, this BtnBack never passes InView, so "tap
		// BtnBack" in Menu finds the settings panel's BtnBack while that panel is showing.
		Button(ui, "BtnBack", -600f, -600f, -5f);
		Place(Button(ui, "BtnSettings", -7.3f, -4.2f).gameObject);
		Place(Button(ui, "BtnBoost", 7.3f, -4.2f).gameObject);
		Place(Button(ui, "BtnLeaderBoard", 7.3f, -2.7f).gameObject);
		Button(ui, "BtnBackground", 0f, 0f, 5f);

		var msg = Panel("MessagePanel");
		Text(msg, "MsgTxt", 0f, 1f);
		Button(msg, "BtnCorrect", -1.5f, -1f);
		Button(msg, "BtnWrong", 1.5f, -1f);
		pm.MessagePanelPrefab = msg;

		var info = Panel("InfoPanel");
		Button(info, "BtnContainer", -7f, -4f);
		var infoList = Obj("InfoList", info, 0f, 0f);
		infoList.AddComponent<UIScrollList>();
		var credits = infoList.AddComponent<ScrollListGameInfo>();
		// Giving UIListItem the same object's SpriteText lets UIScrollList.CreateItem(prefab,
		// text) write each row's text into it.
		var row = Item("InfoItem");
		row.AddComponent<UIListItem>().spriteText = row.AddComponent<SpriteText>();
		credits.ScrollListItemPrefab = row;
		credits.GlumTomLogoPrefab = Item("GlumTomLogo");
		credits.NortaNiaLogoPrefab = Item("NortaNiaLogo");
		Mesh(credits.GlumTomLogoPrefab);
		Mesh(credits.NortaNiaLogoPrefab);
		info.AddComponent<PanelInfo>();

		var settings = Panel("SettingsPanel");
		// Program's show prints each toggle's StateName, which comes from these state lists.
		var sounds = Obj("BtnGameSounds", settings, 0f, 1f).AddComponent<UIStateToggleBtn>();
		sounds.states = new[] { "SoundOn", "SoundOff" };
		var background = Obj("BtnGameBackground", settings, 0f, 0f).AddComponent<UIStateToggleBtn>();
		background.states = new[] { "BackgroundOn", "BackgroundOff" };
		// Same x and y as the sound toggle but 0.1 nearer the camera at z -10; TraBckSndBtn does
		// the same for the background toggle.
		Button(settings, "TraEffSndBtn", 0f, 1f, -0.1f);
		Button(settings, "TraBckSndBtn", 0f, 0f, -0.1f);
		Button(settings, "BtnInfo", 0f, -1f);
		Button(settings, "BtnBack", 0f, -2f);
		// InfoPanel is not given to PanelMain; only PanelSettings holds it.
		settings.AddComponent<PanelSettings>().InfoPanelPrefab = info;
		pm.SettingsPanelPrefab = settings;

		var boost = Panel("PanelBoost");
		var boostList = Obj("BoostList", boost, 0f, 0f);
		boostList.AddComponent<UIScrollList>();
		boostList.AddComponent<ScrollListBoostItems>().ScrollListItemPrefab = BoostItem();
		pm.PanelBoostPrefab = boost;

		var worlds = Panel("PanelGameWorld");
		var pgw = worlds.AddComponent<PanelGameWorlds>();
		pgw.GameWorldScroll = Obj("GameWorldScroll", worlds, 0f, 0f).AddComponent<UIScrollList>();
		// Each world item holds a button with the same name, BtnWorld, so a tap needs a path such
		// as "World2/BtnWorld"; Plain drops "(Clone)", so a clone named World2(Clone) still
		// matches.
		pgw.GameWorldItemPrefabs = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			var world = Item("World" + (i + 1));
			Mesh(world);
			Button(world, "BtnWorld", 0f, 0f);
			pgw.GameWorldItemPrefabs[i] = world;
		}
		pm.PanelGameWorldPrefab = worlds;

		var indicate = Prefab("GameWldIndicate");
		var ni = indicate.AddComponent<nextindicate>();
		ni.SpriteSheet = Blank();
		ni.FramesPerSecond = 10;
		pm.GameWldIndicatePrefab = indicate;

		pm.LBPanelPrefab = LBPanel();
		pm.LBScrollItemPrefab = LBItem();

		// The logo is a root with the Logo tag at z 1.
		var logoObj = Obj("Logo", null, -4f, 0.5f, 1f);
		logoObj.tag = "Logo";
		var pl = logoObj.AddComponent<palyLogoAnimation>();
		pl.SpriteSheet = Blank();
		pl.FramesPerSecond = 10;

		UIAudio();
	}

	// The boost list's one item: gold, the three upgrade rows, the offer wall, umbrellas and buckets.
	static GameObject BoostItem()
	{
		// Each row's icon and title hold a child named "Txt", so those texts can only be told
		// apart by paths such as "DecShitFreez/IconShit/Txt".
		var item = Item("BoostItem");
		Text(item, "AvalableCoins", 5f, 3.5f);
		Text(item, "TxtTitle1", -3f, 3.5f);
		Text(item, "TxtTitle2", 0f, 3.5f);
		BoostRow(item, "DecShitFreez", 2f, "DecShitPrgBar", "BtnShtFrez", "TxtFreezeCost", "DecShitTitle", "IconShit");
		BoostRow(item, "MulScoreTime", 0.5f, "ScoreTimePrgBar", "BtnMulScoTime", "TxtScoreMulTime", "MulScoreTimeTitle", "IconTime");
		BoostRow(item, "MultiScoreRate", -1f, "MulScorePrgBar", "BtnMultiScore", "TxtScoreMul", "ScoreRateTitle", "IconRate");
		Button(item, "BtnEarnMore", 5f, -3.5f);
		Text(Button(item, "BtnUmbrella", -2f, -2.5f).gameObject, "TxtUmbrellaCost", 0f, 0f);
		Text(Button(item, "BtnBucket", 2f, -2.5f).gameObject, "TxtBucketCost", 0f, 0f);
		Text(Obj("IconUmbrella", item, -4f, -2.5f), "UmbrellaAmount", 0.5f, 0f);
		Text(Obj("IconBucket", item, 0f, -2.5f), "BucketAmount", 0.5f, 0f);
		return item;
	}

	// One upgrade row: icon (with the upgrade's amount), title (with its next value), bar, buy button (with its cost).
	static void BoostRow(GameObject item, string name, float y, string bar, string btn, string cost, string title, string icon)
	{
		// The row is placed at height y inside the item, and its icon, title, bar and button sit
		// at x -6, -3, 0 and 4 within the row.
		var row = Obj(name, item, 0f, y);
		Text(Obj(icon, row, -6f, 0f), "Txt", 0.5f, 0f);
		Text(Obj(title, row, -3f, 0f), "Txt", 0f, 0f);
		Obj(bar, row, 0f, 0f).AddComponent<UIProgressBar>();
		Text(Button(row, btn, 4f, 0f).gameObject, cost, 0f, 0f);
	}

	// ---- 2, 3, 4 Game1, Game2, Game3: HudControl with the HUD, the world's objects and the pause panel ----

	static void Game()
	{
		var ui = UIManagerRoot();
		var hud = ui.AddComponent<HudControl>();

		var pause = Panel("PanelPause");
		Button(pause, "BtnPlay", 0f, 1f);
		Button(pause, "BtnHome", 0f, -1f);
		hud.PanelPausePrefab = pause;

		// The UIButton sits directly on this root, which is Placed from the top right corner.
		var btnPause = Prefab("BtnPause", 7.6f, 4.3f);
		btnPause.AddComponent<UIButton>();
		Place(btnPause, true);
		var dollar = Prefab("DollerPic", -7.6f, 4.3f);
		Text(dollar, "GoldTxt", 1.2f, 0f, "0    x");	// as GameController writes them; it does only on a change
		Mesh(dollar);
		var life = Prefab("LifePic", -7.6f, 3.2f);
		Text(life, "LivesTxt", 1.2f, 0f, "x    3");
		Mesh(life);
		var runs = Prefab("RunsTxt", 0f, 4.3f);
		runs.AddComponent<SpriteText>();
		// The pause button, gold, lives and score display, in that order.
		hud.ScoreDisplayPrefabs = new[] { btnPause, dollar, life, runs };

		var ground = Prefab("Ground");
		ground.tag = "Ground";
		ground.AddComponent<BoxCollider>().size = new Vector3(40f, 1f, 10f);

		var left = Prefab("LeftLimit");
		left.AddComponent<LeftLimit>();
		left.AddComponent<BoxCollider>().size = new Vector3(1f, 20f, 10f);

		// Screen.height / 10 is integer division: 480 / 10 = 48, 800 / 48f = 16.67, / 2 = 8.33,
		// rounded 8, + 1 = 9, so the right wall stands at x 9, z 5.
		int wall = Mathf.RoundToInt(Screen.width / (float)(Screen.height / 10) / 2) + 1;	// as LeftLimit, mirrored
		var right = Prefab("RightLimit", wall, 0f, 5f);
		right.AddComponent<BoxCollider>().size = new Vector3(1f, 20f, 10f);

		var umbrella = Prefab("UmbrellaActive");
		Mesh(umbrella);
		var foxObj = Prefab("Fox");
		foxObj.tag = "Fox";
		var fox = foxObj.AddComponent<Fox>();
		fox.SpriteSheet = Blank();
		fox.UmbrellaActivePrefab = umbrella;
		// No Rigidbody is added in this method, so this line relies on one already being on the
		// object after Fox is added.
		foxObj.GetComponent<Rigidbody>().useGravity = false;
		// The fox's box is 8/6 by 10/6 units, about 1.33 by 1.67.
		foxObj.AddComponent<BoxCollider>().size = new Vector3(8 / 6f, 10 / 6f, 1f);

		var egg = Prefab("Egg");
		egg.AddComponent<EggBase>().SpriteSheet = Blank();
		egg.AddComponent<Rigidbody>().useGravity = false;
		// A trigger collider of one unit; the BoxCollider it reads is not added in this method
		// either.
		var eggBox = egg.GetComponent<BoxCollider>();
		eggBox.isTrigger = true;
		eggBox.size = new Vector3(1f, 1f, 1f);
		egg.AddComponent<ConstantForce>();

		var henObj = Prefab("Hen");
		var hen = henObj.AddComponent<Hen>();
		hen.SpriteSheet = Blank();
		hen.FramesPerSecond = 10;
		// The egg template is a root at the origin, reached only through Hen's EggPrefab.
		hen.EggPrefab = egg;

		// The egg template and the active umbrella are not in this list.
		hud.OtherObjects = new[] { ground, left, right, foxObj, henObj };

		// At x 20 the object lies past InView's screen test (about 8.83).
		var pauseObj = Obj("PauseObj", null, 20f, 0f, 4f);
		pauseObj.tag = "PauseObj";
		pauseObj.AddComponent<pauseAnimation>().SpriteSheet = Blank();

		UIAudio();
	}

	// ---- 5 End: the final texts and buttons under UIManager with PanelEnd, the end animation ----

	static void End()
	{
		var ui = UIManagerRoot();
		var pe = ui.AddComponent<PanelEnd>();
		// Like Menu's BtnBack, this one is off screen with no panel above it, so it is never in
		// view for tap.
		Button(ui, "BtnBack", -600f, -10f, -16f);
		Button(ui, "HomeBtn", -6.5f, -4f);
		Button(ui, "RePlayBtn", 6.5f, -4f);
		Text(ui, "FinalRunsTxt", 0f, 3.5f);
		Text(ui, "FinalChickTxt", -4f, 1f);
		Text(ui, "PerDollCntTxt", 4f, 1f);
		Text(ui, "HSValTxt", 0f, -1.5f);

		pe.LBPanelPrefab = LBPanel();
		pe.LBScrollItemPrefab = LBItem();
		var hs = Panel("HighScorePanel");
		Button(hs, "BtnFbPost", 0f, -1.5f);
		Text(hs, "HSTxt", 0f, 1f);
		pe.HighScorePanelPrefab = hs;

		// The end animation is a root at z 2 with its own AudioSource.
		var fin = Obj("FinAnimation", null, 0f, 0f, 2f);
		fin.AddComponent<AudioSource>();
		var fa = fin.AddComponent<finAnimation>();
		fa.SpriteSheet = Blank();
		fa.FramesPerSecond = 10;

		UIAudio();
	}

	// ---- 6 Test: the debug scripts ----

	static void Test()
	{
		// The three debug texts stack down the left side at x -7, a unit apart; show lists every
		// GUIText with its text and material colour, whether or not it is on screen.
		DebugText("FPSText", 4.5f).AddComponent<FPSText>().ShowFPS = true;
		DebugText("DevDebugText1", 3.5f).AddComponent<DevDebugText1>();
		DebugText("VelocityText", 2.5f).AddComponent<VelocityText>();
		Obj("TestSceneScript", null, 0f, 0f).AddComponent<TestSceneScript>();
		var font = Obj("FontChangeHelp", null, 0f, 0f);
		var fch = font.AddComponent<FontChangeHelp>();
		fch._mat = Blank();
		fch._btnClickSource = font.AddComponent<AudioSource>();
		// The same LeftLimit and collider size as in the game scenes.
		var left = Obj("LeftLimit", null, 0f, 0f);
		left.AddComponent<LeftLimit>();
		left.AddComponent<BoxCollider>().size = new Vector3(1f, 20f, 10f);
	}

	static GameObject DebugText(string name, float y)
	{
		var go = Obj(name, null, -7f, y);
		go.AddComponent<GUIText>().material = Blank();
		return go;
	}
}
