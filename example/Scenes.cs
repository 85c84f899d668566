// The game's three scenes, built in code as the host's part: the real classes with the references a
// scene would hold, named as the scripts look them up. Missing art is a blank placeholder.
using System;
using System.IO;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Pairs each scene index and name with the method that builds it. Start loads index 0. The
	/// name is what loadedLevelName reports, and LoadLevel by name must match it.
	/// </summary>
	public static void Register()
	{
		Player.RegisterScene(0, "MainMenuScreen", MainMenu);
		Player.RegisterScene(1, "PRIDALIN_PromotionUpdated", Promotion);
		Player.RegisterScene(2, "MainGameScene", Game);
	}

	/// <summary>
	/// Sets the parent first, so x, y, z end up local to it. A null parent leaves the object at the
	/// root. An object made with active false is deactivated last, after it is placed.
	/// </summary>
	static GameObject Make(string name, Component parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent ? parent.transform : null;
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// A tappable object whose box collider is size by size by 1, centred on it. Size 20 covers the
	/// whole view: a camera of half-height 5 on a 1024 by 768 screen spans 10 by about 13.3 units.
	/// Such a box therefore catches every tap that no nearer box takes.
	/// </summary>
	static GameObject Box(string name, Component parent, float x, float y, float z = 0, float size = 1)
	{
		GameObject go = Make(name, parent, x, y, z);
		go.AddComponent<BoxCollider>().size = new Vector3(size, size, 1);
		return go;
	}

	static TextMesh Text(string name, Component parent, float y) { return Make(name, parent, 0, y).AddComponent<TextMesh>(); }

	/// <summary>
	/// Finds a direct child by name, such as a button that Screen made under that parent.
	/// </summary>
	static GameObject Child(Component parent, string name) { return parent.transform.FindChild(name).gameObject; }

	/// <summary>
	/// Reads a text file from the data folder beside the running program. A missing file throws
	/// while the scene is being built.
	/// </summary>
	static TextAsset Data(string file) { return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", file))); }

	/// <summary>
	/// Camera.main looks for the MainCamera tag. At z -10, every object built at a greater z lies
	/// ahead of the camera along the +z rays it casts.
	/// </summary>
	static Camera MainCamera()
	{
		GameObject go = Make("Main Camera", null, 0, 0, -10);
		go.tag = "MainCamera";
		return go.AddComponent<Camera>();
	}

	/// <summary>A menu screen 100 units right of the one before, its buttons in rows of four, and its MenuManager entry.
	/// Every screen starts active, so its Awake and OnEnable run at load; MenuManager.Start then hides all but the main one.</summary>
	static T Screen<T>(MenuManager menu, MenuManager.ScreenType type, params string[] buttons) where T : MonoBehaviour
	{
		// Takes the first empty entry of listOfMenu, so screens fill it in the order they are made
		// and sit 100 units apart: MainScreen in slot 0 at x 0, GameMode at 100, PlayerSelection
		// at 200, RingSelection at 300 and HelpScreen at 400.
		int slot = Array.IndexOf(menu.listOfMenu, null);
		float x = slot * 100;
		GameObject screen = Make(type.ToString(), null, x);
		// Buttons go in rows of four at x -4.5, -1.5, 1.5 and 4.5, with rows two units apart from
		// y 3 downwards. For example, the seventh button (i 6) lands at x 1.5, y 1. Each button
		// gets a ClickEffect, which plays the press and then calls the screen back.
		for (int i = 0; i < buttons.Length; i++)
			Box(buttons[i], screen.transform, -4.5f + i % 4 * 3, 3 - i / 4 * 2).AddComponent<ClickEffect>();
		T script = screen.AddComponent<T>();
		// CameraPosition puts the camera level with this screen at the same x, at the main
		// camera's z of -10.
		menu.listOfMenu[slot] = new ListOfMenu { screenType = type, attachedScript = script, CameraPosition = new Vector3(x, 0, -10) };
		return script;
	}

	static void MainMenu()
	{
		MenuManager menu = MainCamera().gameObject.AddComponent<MenuManager>();
		// A 20-unit box one unit ahead of the camera, which is nearer than any screen button at z
		// 0. While the shop shows it, it takes every tap. It starts hidden.
		GameObject wait = Box("BGWait", menu, 0, 0, 1, 20);
		wait.AddComponent<ClickEffect>();
		wait.SetActive(false);
		// Made ahead of every screen. InitPurchase shows BGWait and hides it again only after a
		// paid answer.
		Make("Shop").AddComponent<_ShopScreen>().WaitScreen = wait;
		// Named as the ring screen's peer message addresses it.
		GameObject mainMenu = Make("MainGameScene");
		mainMenu.AddComponent<MainMenuScreen>();
		PromotionManager promotion = mainMenu.AddComponent<PromotionManager>();
		_CommonSoundOnOff sound = Make("SoundButtons").AddComponent<_CommonSoundOnOff>();
		// Placed 1000 units below the view so that the 22 character templates under it stay out of
		// sight. Every third template (index 2, 5, 8 and so on) is named GIRL_ and the rest
		// Boxer_. The count fills SpawnController's 22 slots.
		SpawnController spawn = Make("SpawnController", null, 0, -1000).AddComponent<SpawnController>();
		for (int i = 0; i < 22; i++)
			spawn.Characters[i] = Make((i % 3 == 2 ? "GIRL_" : "Boxer_") + i, spawn);

		// At z -2 the exit pop-up sits ahead of the screens. Its full-view backdrop and its PopUp
		// start hidden, and PopUp serves as both MainPopUp and TargetScale. Both the Yes and the
		// No button point back to this manager.
		ExitPopManager exit = Make("ExitPopUp", null, 0, 0, -2).AddComponent<ExitPopManager>();
		exit.TranspernetBG = Box("TransparentBG", exit, 0, 0, 0, 20);
		exit.TranspernetBG.SetActive(false);
		exit.MainPopUp = exit.TargetScale = Make("PopUp", exit, 0, 0, -1, false).transform;
		Box("YesToExitPopUp", exit.MainPopUp, -1.5f, 0).AddComponent<ExitPopUpSelecton>().EPM = exit;
		Box("NoToExitPopUp", exit.MainPopUp, 1.5f, 0).AddComponent<ExitPopUpSelecton>().EPM = exit;

		_MainScreen main = Screen<_MainScreen>(menu, MenuManager.ScreenType.MainScreen, "GameCenter", "Help", "More", "Shop", "SoundOn", "SoundOff", "TapToContinue");
		main.PlayerDisconnectedMSG = Make("PlayerDisconnectedMSG", main);
		main.EPM = exit;
		// The promotion manager's more button sits at the main screen's lower right, at (4.5, -3)
		// relative to it.
		promotion.PRIDALINMoreButton = Box("MoreGames", main, 4.5f, -3);
		promotion.PRIDALINMoreButton.AddComponent<OnMoreClick>();

		_GameMode mode = Screen<_GameMode>(menu, MenuManager.ScreenType.GameMode, "SinglePlayer", "MultiPlayer", "Lock", "Back", "SoundOn", "SoundOff");
		mode.MM_Lock = Child(mode, "Lock");

		_PlayerSelection selection = Screen<_PlayerSelection>(menu, MenuManager.ScreenType.PlayerSelection, "Main_Previous", "Main_Next", "Opp_Previous", "Opp_Next",
			"Lock", "Next", "MainReady", "Back", "SoundOn", "SoundOff", "TapToContinue");
		selection.Lock = Child(selection, "Lock");
		selection.Next_SinglePlayer = Child(selection, "Next");
		selection.PlayGameObject = Child(selection, "MainReady");
		selection.MainPreviousNext = new[] { Child(selection, "Main_Previous"), Child(selection, "Main_Next") };
		selection.OppPreviousNext = new[] { Child(selection, "Opp_Previous"), Child(selection, "Opp_Next") };
		// Where the two chosen characters stand: left and right, below the buttons.
		selection.referencePosition = new[] { Make("MainPlayerPosition", selection, -3, -4).transform, Make("OppPlayerPosition", selection, 3, -4).transform };
		selection.MaleName = Data("MaleNames.txt");
		selection.FemalName = Data("FemaleNames.txt");
		// Both status objects start hidden.
		selection.WaitForMainGameToStart = Make("WaitForMainGameToStart", selection, active: false);
		selection.OpponentIsNotReady = Make("OpponentIsNotReady", selection, active: false);
		selection.opponentStatusText = Text("OpponentStatus", Make("OpponentStatusPanel", selection, 3, 4).transform, 0);

		_RingSelection ring = Screen<_RingSelection>(menu, MenuManager.ScreenType.RingSelection, "Previous", "Next", "Lock", "SceneNext", "Back", "SoundOn", "SoundOff", "TapToContinue");
		ring.BackButton = Child(ring, "Back");
		ring.Lock = Child(ring, "Lock");
		ring.PreviousNext = new[] { Child(ring, "Previous"), Child(ring, "Next") };
		ring.ringRectData = Data("RingOffsets.txt");
		ring.ringSharedMat = new Material(Shader.Find("Diffuse")) { name = "Ring" };

		// The help screen has no sound buttons, so it is left out of the list below.
		Screen<_HelpScreen>(menu, MenuManager.ScreenType.HelpScreen, "HelpPage");

		// The toggle's SoundOn and SoundOff arrays follow this order, one button per screen: main,
		// mode, selection, ring.
		MonoBehaviour[] withSound = { main, mode, selection, ring };
		sound.SoundOn = Array.ConvertAll(withSound, s => Child(s, "SoundOn"));
		sound.SoundOff = Array.ConvertAll(withSound, s => Child(s, "SoundOff"));
	}

	static void Promotion()
	{
		// This object's Start loads scene 0 again, which is how start-up passes through this scene
		// and back.
		Make("PRIDALINPromotion").AddComponent<PRIDALINPromotionV2>();
		GameObject root = Make("PRIDALINMultiLanguageMenu");
		// Depth 1 puts this camera above the main camera's 0, so Host.Tap, which tries cameras by
		// falling depth, picks it first for anything in its view. It carries no MainCamera tag.
		Make("MultiLanguageMenuCamera", root.transform, 0, 0, -10).AddComponent<Camera>().depth = 1;
		Make("BG", root.transform, 0, 0, 1);
		GameObject buttons = Make("Btns", Make("Content", root.transform).transform);
		Make("_Frame", buttons.transform);
		PRIDALINMultiLanguageMenu menu = root.AddComponent<PRIDALINMultiLanguageMenu>();
		menu.LanguageBtns = new[] { Box("Language_L_English", buttons.transform, -1, 0).transform, Box("Language_L_Deutsch", buttons.transform, 1, 0).transform };
		menu.LandscapeClose = Box("Language_CloseBtn", root.transform, 4, 3);
		// Both close buttons share one name, so a tap by that name goes to the landscape one, made
		// first, while it is active and enabled.
		menu.PortraitClose = Box("Language_CloseBtn", root.transform, 2, 4);
	}

	static void Game()
	{
		Camera camera = MainCamera();
		// The fighters stand at x -2 and 2. They are linked both ways before their Start runs,
		// because Start reads opponent.healthManager.
		PlayerController player = Fighter("Player", PlayerProperties.PlayerType.HUMANPLAYER, -2);
		PlayerController opponent = Fighter("Opponent", PlayerProperties.PlayerType.AIPLAYER, 2);
		player.opponent = opponent;
		opponent.opponent = player;
		GameObject manager = Make("GameManager");
		manager.AddComponent<GameTimeController>();
		manager.AddComponent<TimeScaleManager>();
		// The SoundManager plays through an AudioSource on the same object.
		manager.AddComponent<SoundManager>().BoxingRing = manager.AddComponent<AudioSource>();
		CountDownController count = Make("CountDown", null, 0, 2).AddComponent<CountDownController>();
		count.CountText = Text("Count", count, 0);
		// Both fighters hear countDownReached when the count reaches 10.
		count.Fighters = new[] { player, opponent };
		GameOverScreen over = Make("GameOverScreen", null, 0, 0, -3).AddComponent<GameOverScreen>();
		over.WinnerText = Text("Winner", over, 0);

		// The pause buttons sit at local z -1, world -6, nearer the camera than the 20-unit
		// PauseBG. A ray from z -10 therefore meets a button first, 3.5 against 4.5 units away,
		// and meets the backdrop everywhere else. The buttons run along x -5, -3, -1, 1, 3, 5.
		PauseScreenController pause = Make("PauseScreen", null, 0, 0, -5).AddComponent<PauseScreenController>();
		Box("PauseBG", pause, 0, 0, 0, 20);
		string[] buttons = { "Back", "Home", "More", "SoundOn", "SoundOff", "Replay" };
		for (int i = 0; i < buttons.Length; i++)
			Box(buttons[i], pause, -5 + i * 2, 0, -1);
		pause.AssignedCamera = camera;
		pause.SoundOn = Child(pause, "SoundOn");
		pause.SoundOff = Child(pause, "SoundOff");

		// TheJoyStick acts on colliders named Pause and Punch, so these two boxes must keep
		// exactly those names.
		GameObject joystick = Make("JoyStick");
		TheJoyStick stick = joystick.AddComponent<TheJoyStick>();
		stick.player = player;
		PlayAreaBack back = joystick.AddComponent<PlayAreaBack>();
		back.PauseButton = Box("Pause", joystick.transform, -5, 4);
		Box("Punch", joystick.transform, 5, -4);
		// The pause screen object doubles as ResumeButton.
		back.ResumeButton = pause.gameObject;
		back.PSC = pause;
		back.TJS = stick;
		joystick.AddComponent<PauseChecker>()._GameOverScreen = over.gameObject;

		// At z -8 the overlay is the nearest thing to the camera, two units ahead of it.
		OpponentHasPausedTheGame overlay = Make("OpponentHasPausedTheGame", null, 0, 0, -8).AddComponent<OpponentHasPausedTheGame>();
		overlay.child = Make("Overlay", overlay);
		overlay.message = Text("Message", overlay.child.transform, 2);
		Box("Disconnect", overlay.child.transform, 0, -2);
		overlay.assignedCamera = camera;
	}

	static PlayerController Fighter(string name, PlayerProperties.PlayerType type, float x)
	{
		// Clip names must match what the scripts cross-fade, such as HandPunch for a punch. An
		// unknown name only logs an error.
		GameObject fighter = Make(name, null, x);
		fighter.AddComponent<PlayerProperties>().referedPlayerType = type;
		Animation animation = fighter.AddComponent<Animation>();
		foreach (string clip in new[] { "8-standing motion", "HandPunch", "Fall", "FallenMovement", "GetUp", "FinishingMove_Act" })
			animation.AddClip(clip);
		// Each health bar stands at twice its fighter's x, so at -4 and 4, near the top of the
		// view.
		HealthBarManager bar = Make(name + "HealthBar", null, x * 2, 4.5f).AddComponent<HealthBarManager>();
		bar.HealthBar = Make("Health", bar).transform;
		bar.EnergyBar = Make("Energy", bar, 0, -0.5f).transform;
		// PlayerProperties and the Animation are on the object before PlayerController is added,
		// because PlayerController's Awake fetches PlayerProperties with GetComponent.
		PlayerController controller = fighter.AddComponent<PlayerController>();
		controller.healthBar = bar;
		return controller;
	}
}
