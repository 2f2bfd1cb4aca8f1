/*
 * Builds the game's objects through the engine API. BuildSplash and BuildGame each create root
 * objects inactive, wire every field between them, and only then activate them. Prefab objects
 * hang under a "Prefabs" root that is never activated, so their scripts stay asleep until
 * something clones them out. The private helpers Root, Child, Gui, Button, Text and Tex build the
 * pieces. Gui places by absolute viewport position, while Child and Text place relative to the
 * parent.
 */
using UnityEngine;

/// <summary>
/// Builds the two levels as the Unity scenes would hold them: the splash level, and "PaperToss",
/// which StartScene loads by name. Prefabs stay under an inactive holder. Art is blank placeholders.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Both roots are wired while inactive, so each one's Awake already sees its fields.
	/// </summary>
	public static void BuildSplash(eEXTERNAL_Build_Type edition)
	{
		GameObject handler = Root("ExternalInterfaceHandler");
		handler.AddComponent<ExternalInterfaceHandler>().BuildType = edition;

		GameObject splash = Root("StartScene");
		StartScene startScene = splash.AddComponent<StartScene>();
		startScene._Splash = Tex("Splash");
		startScene._Title = Tex("Title");

		// The handler wakes first, so ExternalInterfaceHandler.Instance is already set when
		// StartScene wakes.
		handler.SetActive(true);
		splash.SetActive(true);
	}

	public static void BuildGame()
	{
		// This holder is left out of the activation list at the end, so everything under it stays
		// inactive in the hierarchy.
		Transform prefabs = Root("Prefabs").transform;

		GameObject mainMenu = Child("MainMenu", prefabs, 0, 0);
		MainMenuScene menuScene = mainMenu.AddComponent<MainMenuScene>();
		// Each screen manager gets a one-element prefab array, so the base ScreenManager.Start,
		// which loads _ItemsManagers[0], opens exactly that items manager.
		Screens<ScreenManager>("MenuScreenManager", mainMenu, MainMenuItems(prefabs));
		Screens<ScreenManager>("PlacesScreenManager", mainMenu, Places(prefabs));
		// The store and settings managers are kept on the menu scene as references, since the
		// scene needs to reach them directly.
		menuScene._storeScreenManager = Screens<StoreScreenManager>("StoreScreenManager", mainMenu, Store(prefabs));
		menuScene._settingsScreenManager = Screens<SettingsScreenManager>("SettingsScreenManager", mainMenu, OptOut(prefabs));

		GameObject loading = Child("Loading", prefabs, 0, 0);
		loading.AddComponent<LoadingScene>();

		GameObject director = Root("GameDirector");
		GameDirector gameDirector = director.AddComponent<GameDirector>();
		// "Loading" matches the _sceneName of the first SceneData below. Each entry pairs a name
		// with a prefab under the holder.
		gameDirector.mFirstScene = "Loading";
		gameDirector.mArrScenes = new GameDirector.SceneData[] {
			Scene("Loading", loading), Scene("MainMenu", mainMenu), Scene("GamePlay", GamePlay(prefabs)) };

		GameObject sound = Root("SoundManager");
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		// Each of the three AudioSources lives on its own child object under the sound root.
		soundManager._asBG = Child("BGSource", sound.transform, 0, 0).AddComponent<AudioSource>();
		soundManager._asTrashound = Child("TrashSource", sound.transform, 0, 0).AddComponent<AudioSource>();
		soundManager._asApplause = Child("ApplauseSource", sound.transform, 0, 0).AddComponent<AudioSource>();
		soundManager._aBGMenu = new AudioClip("MenuMusic");
		soundManager._aBGCafe = new AudioClip("CafeMusic");
		soundManager._aBGClass = new AudioClip("ClassMusic");
		soundManager._aBGOffice = new AudioClip("OfficeMusic");
		soundManager._aBGPark = new AudioClip("ParkMusic");
		soundManager._aApplaseSound = new AudioClip("Applause");
		soundManager._aCorrectTrash = new AudioClip("CorrectTrash");
		soundManager._aWrongTrash = new AudioClip("WrongTrash");
		soundManager._aPopUp = new AudioClip("PopUp");
		soundManager._buttonClick = new AudioClip("ButtonClick");

		GameObject ads = Root("InGameAdsHandler");
		ads.AddComponent<InGameAdsHandler>()._CountToAskforRatingAfter = 3;

		GameObject mainCamera = Root("Main Camera");
		// Puts the main camera 10 units behind the origin along z. The tracker measures positions
		// against this camera, and the arrows are drawn by the other camera.
		mainCamera.transform.position = new Vector3(0, 0, -10);
		Camera camera = mainCamera.AddComponent<Camera>();
		AccelerometerPanning panning = mainCamera.AddComponent<AccelerometerPanning>();
		panning.mMovementAllowedInDirectionX = 1;
		panning.mMovementAllowedInDirectionY = 0.5f;
		panning.mMovementSpeed = 1;
		mainCamera.AddComponent<CameraPanControl>();

		// The arrows are drawn by a display camera of their own that stays still.
		GameObject trackerCamera = Root("Tracker Camera");
		Camera display = trackerCamera.AddComponent<Camera>();

		GameObject tracker = Root("OnScreenObjectTracker");
		OnScreenObjectTracker onScreenObjectTracker = tracker.AddComponent<OnScreenObjectTracker>();
		GameObject arrow = Child("TrackerArrow", prefabs, 0, 0);
		arrow.AddComponent<MeshRenderer>();
		arrow.AddComponent<TrackerArrow>();
		// The arrow is an inactive prefab under the holder, given to the tracker as a template.
		onScreenObjectTracker.mTrackerArrowObject = arrow;
		onScreenObjectTracker.mTrackerObjectCamera = camera;
		onScreenObjectTracker.mTrackerDisplayCamera = display;
		onScreenObjectTracker.mMaxDistanceTillTheTrackerWorks = 10;
		onScreenObjectTracker.mIsAdjustOpacityWithDistance = true;

		// Activated only after every reference above is set. Prefabs is not in this list, so it
		// stays asleep.
		foreach (GameObject root in new GameObject[] { director, sound, ads, mainCamera, trackerCamera, tracker })
			root.SetActive(true);
	}

	static GameObject MainMenuItems(Transform prefabs)
	{
		GameObject go = Child("MainMenuItemsManager", prefabs, 0, 0);
		MainMenuItemsManager menu = go.AddComponent<MainMenuItemsManager>();
		Gui("BgImage", go.transform, 0.5f, 0.5f, 1, 1, "Place1Background");
		menu._BGBack = Gui("BgBack", go.transform, 0.5f, 0.5f, 1, 1, "BackLayer").gameObject;
		// Color.clear is (0, 0, 0, 0), so the back layer starts fully transparent.
		menu._BGBack.GetComponent<GUITexture>().color = Color.clear;
		menu._BGFront = Gui("BgFront", go.transform, 0.5f, 0.88f, 0.6f, 0.16f, "Title").gameObject;
		menu._Store = Entering("StoreButton", go.transform, 0.3f);
		menu._MoreGamesLink = Entering("MoreGamesButton", go.transform, 0.7f);
		menu._RemoveAds = Entering("RemoveAdsButton", go.transform, 0.5f);
		menu._SettingBtn = Entering("OptOutSetting", go.transform, 0.9f);
		menu._ReturnToMainBtn = Entering("ReturnToMenu", go.transform, 0.1f);
		// Even inactive, this button is still moved by GUIItemsManager.Init, because Init gathers
		// its MenuItemEntryAnim items with inactive ones included.
		menu._ReturnToMainBtn.SetActive(false);
		menu._MusicBtn = Button("MusicButton", go.transform, 0.06f, 0.92f, 0.08f, 0.1f).gameObject;
		// The dummy is a child of its button at the same centre but smaller. With a null texture,
		// Game.Show skips it.
		menu._MusicDummy = Gui("MusicDummy", menu._MusicBtn.transform, 0.06f, 0.92f, 0.06f, 0.08f, null);
		menu._SoundBtn = Button("SoundButton", go.transform, 0.16f, 0.92f, 0.08f, 0.1f).gameObject;
		menu._SoundDummy = Gui("SoundDummy", menu._SoundBtn.transform, 0.16f, 0.92f, 0.06f, 0.08f, null);
		menu._MusicOn = Tex("MusicOn");
		menu._MusicOff = Tex("MusicOff");
		menu._SoundOn = Tex("SoundOn");
		menu._SoundOff = Tex("SoundOff");
		return go;
	}

	/// <summary>A menu button that enters from below the screen to its place on the bottom row.</summary>
	static GameObject Entering(string name, Transform parent, float x)
	{
		// The button starts at y -0.2, outside the 0 to 1 range Game.Tap accepts, and slides to y
		// 0.08 over 0.3 s. At 0.15 s it is at -0.2 + 0.5 × 0.28 = -0.06, still off-screen, so it
		// can be tapped only near the end of the entry.
		GameObject go = Button(name, parent, x, -0.2f, 0.14f, 0.1f).gameObject;
		go.AddComponent<MenuItemEntryAnim>()._EndPos = new Vector3(x, 0.08f, 0);
		return go;
	}

	static GameObject Places(Transform prefabs)
	{
		GameObject go = Child("PlacesScroll", prefabs, 0, 0);
		MainMenuItemsManagerScroll scroll = go.AddComponent<MainMenuItemsManagerScroll>();
		// Four pages match the four areas, so swipes keep _CurPage within 1 to 4.
		scroll._TotalPages = 4;
		scroll._Frame = new GUITexture[4];
		scroll._BGTex = new Texture2D[4];
		string[] places = { "Cafe", "Class", "Office", "Park" };
		for (int i = 0; i < 4; i++)
		{
			// Area i sits at x 0.5 + i, so only page 1 is on-screen at first. One left swipe
			// shifts every direct child by -1, which moves area 2 from 1.5 to 0.5. The frames are
			// children of their areas, so they move with them.
			GUIItemButton area = Button("ButtonArea_" + (i + 1), go.transform, 0.5f + i, 0.5f, 0.4f, 0.4f);
			scroll._Frame[i] = Gui("Frame", area.transform, 0.5f + i, 0.5f, 0.4f, 0.4f, "Frame");
			scroll._BGTex[i] = Tex(places[i] + "Background");
		}
		scroll._tFrame = Tex("Frame");
		scroll._tFrameLocked = Tex("FrameLocked");
		return go;
	}

	static GameObject Store(Transform prefabs)
	{
		GameObject go = Child("StorePopUpItemManager", prefabs, 0, 0);
		StorePopUpItemManager store = go.AddComponent<StorePopUpItemManager>();
		Gui("StoreBackground", go.transform, 0.5f, 0.5f, 0.7f, 0.8f, "StoreBackground");
		Button("KidsModeButton", go.transform, 0.45f, 0.7f, 0.3f, 0.1f);
		Button("CrazyModeButton", go.transform, 0.45f, 0.55f, 0.3f, 0.1f);
		store._GoUnlockAllPlaces = Button("UnlockAllPlacesButton", go.transform, 0.45f, 0.4f, 0.3f, 0.1f).gameObject;
		Button("BackButton", go.transform, 0.5f, 0.2f, 0.2f, 0.1f);
		store._Tick = Tex("Tick");
		store._Empty = Tex("Empty");
		// Each check sits at x 0.7 on the same row as its button (0.7, 0.55, 0.4).
		store._KidsModeCheck = Gui("KidsModeCheck", go.transform, 0.7f, 0.7f, 0.06f, 0.08f, "Empty");
		store._CrazyModeCheck = Gui("CrazyModeCheck", go.transform, 0.7f, 0.55f, 0.06f, 0.08f, "Empty");
		store._UnlockAllPlaces = Gui("UnlockAllPlaces", go.transform, 0.7f, 0.4f, 0.06f, 0.08f, "Lock");
		return go;
	}

	static GameObject OptOut(Transform prefabs)
	{
		GameObject go = Child("OptOutPopUp", prefabs, 0, 0);
		OptoutManager optout = go.AddComponent<OptoutManager>();
		Gui("OptOutBackground", go.transform, 0.5f, 0.5f, 0.7f, 0.8f, "OptOutBackground");
		optout._OptOutON = Button("OptOutOn", go.transform, 0.5f, 0.7f, 0.3f, 0.1f).gameObject;
		// Each on/off pair (opt-out, sound, music) shares one rect. If both are active and
		// enabled, one touch lands inside both.
		optout._OptOutOFF = Button("OptOutoff", go.transform, 0.5f, 0.7f, 0.3f, 0.1f).gameObject;
		optout._SoundON = Button("SoundOn", go.transform, 0.5f, 0.58f, 0.3f, 0.1f).gameObject;
		optout._SoundOFF = Button("SoundOff", go.transform, 0.5f, 0.58f, 0.3f, 0.1f).gameObject;
		optout._MusicON = Button("MusicOn", go.transform, 0.5f, 0.46f, 0.3f, 0.1f).gameObject;
		optout._MusicOFF = Button("MusicOff", go.transform, 0.5f, 0.46f, 0.3f, 0.1f).gameObject;
		Button("PrivacyPolicy", go.transform, 0.5f, 0.34f, 0.3f, 0.1f);
		Button("CancelButton", go.transform, 0.5f, 0.2f, 0.2f, 0.1f);
		// An empty array, so any loop over these buttons finds none.
		optout._mOptOutBtns = new GameObject[0];
		return go;
	}

	static GameObject GamePlay(Transform prefabs)
	{
		GameObject go = Child("GamePlay", prefabs, 0, 0);
		GamePlayScene scene = go.AddComponent<GamePlayScene>();
		Screens<HudScreenManager>("HudScreenManager", go, Hud(prefabs));

		GameObject wind = Child("WindManager", go.transform, 0, 0);
		scene.mWindManager = wind.AddComponent<WindManager>();
		scene.mWindManager.windMinSpeed = 0.1f;
		scene.mWindManager.windMaxSpeed = 0.5f;
		// The wind arrow sits 2 units above the wind manager.
		scene.mWindManager.mArrowPointer = Child("WindArrow", wind.transform, 0, 2);
		scene.mWindManager.mCurrentSpeedText = Text("WindSpeedText", wind.transform, 0.5f, 0.9f);
		scene.mWindManager.mCurrentSpeedText.fontSize = 24;

		scene.mEnvironmentPrefab = new GameObject[4];
		scene.mPaperBallPrefab = new GameObject[4];
		GameObject ball = PaperBall(prefabs);
		for (int i = 0; i < 4; i++)
		{
			scene.mEnvironmentPrefab[i] = Environment(prefabs, i);
			// Every slot holds the same ball object, so all four places share one ball prefab.
			scene.mPaperBallPrefab[i] = ball;
		}
		// Arrays are reference types, so both fields name one array and a change through either
		// shows in the other.
		scene.mTrashCabPrefab = scene.mEnvironmentPrefab;
		return go;
	}

	static GameObject Hud(Transform prefabs)
	{
		GameObject go = Child("HudLayerItemsManager", prefabs, 0, 0);
		HudLayerItemsManager hud = go.AddComponent<HudLayerItemsManager>();
		hud.mScoreText = Text("ScoreText", go.transform, 0.1f, 0.95f);
		hud.mBestText = Text("BestText", go.transform, 0.9f, 0.95f);
		// The store also has a button named "BackButton", so Game.Tap takes whichever visible
		// match it meets first.
		Button("BackButton", go.transform, 0.06f, 0.06f, 0.1f, 0.1f);
		return go;
	}

	/// <summary>The ground's trigger lies under the whole place; the bin's trigger is 5 ahead of the ball.</summary>
	static GameObject Environment(Transform prefabs, int place)
	{
		GameObject go = Child("Environment_" + (place + 1), prefabs, 0, 0);
		GameObject ground = Child("Ground", go.transform, 0, 0);
		// The ground trigger, 40 × 1 × 40 centred 1.5 below the place, has its top face at y -1.0.
		ground.transform.localPosition = new Vector3(0, -1.5f, 5);
		ground.AddComponent<GroundLayer>();
		Trigger(ground, new Vector3(40, 1, 40));

		GameObject bin = Child("TrashCan", go.transform, 0, 0);
		bin.transform.localPosition = new Vector3(0, 0.3f, 5);
		TrashCan trashCan = bin.AddComponent<TrashCan>();
		// The bin trigger spans y 0 to 0.6 and z 4.5 to 5.5 in the place's space, leaving a gap of
		// 1.0 above the ground trigger.
		Trigger(bin, new Vector3(1, 0.6f, 1));
		trashCan._TrashBackPart = Child("TrashBackPart", bin.transform, 0, 0.2f).transform;
		trashCan._TrashBackPart.gameObject.AddComponent<MeshRenderer>();
		return go;
	}

	/// <summary>A straight throw (velocity 5 up and 5 ahead) lands in the bin about a second later.</summary>
	static GameObject PaperBall(Transform prefabs)
	{
		GameObject go = Child("PaperBall", prefabs, 0, 0);
		PaperBall ball = go.AddComponent<PaperBall>();
		ball.yForce = 250;
		ball.zForce = 250;
		ball._PaperTex = new Texture2D[] { Tex("Paper1"), Tex("Paper2"), Tex("Paper3") };
		// Gravity starts off on the prefab, so a ball built from it does not fall until something
		// turns useGravity on.
		go.AddComponent<Rigidbody>().useGravity = false;
		go.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
		// The renderer starts with the first of the three paper textures.
		go.AddComponent<MeshRenderer>().material.mainTexture = ball._PaperTex[0];
		return go;
	}

	static T Screens<T>(string name, GameObject scene, GameObject itemsManager) where T : ScreenManager, new()
	{
		// The new() constraint plus the ScreenManager base lets one helper build the plain manager
		// and its subclasses alike.
		T screens = Child(name, scene.transform, 0, 0).AddComponent<T>();
		screens._ItemsManagers = new GameObject[] { itemsManager };
		return screens;
	}

	static GameDirector.SceneData Scene(string name, GameObject prefab)
	{
		GameDirector.SceneData data = new GameDirector.SceneData();
		data._sceneName = name;
		data._scenePrefab = prefab;
		return data;
	}

	/// <summary>A level's root object, built inactive so that its scripts wake once their fields are set.</summary>
	static GameObject Root(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static GameObject Child(string name, Transform parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		// The parent is set before localPosition, so x and y count from the parent.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static void Trigger(GameObject go, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = true;
	}

	static GUITexture Gui(string name, Transform parent, float x, float y, float width, float height, string texture)
	{
		GameObject go = Child(name, parent, 0, 0);
		// This sets the world position over Child's local origin, so x and y are absolute viewport
		// coordinates whatever the parent is. That is why a frame under area i also uses 0.5 + i.
		go.transform.position = new Vector3(x, y, 0);
		// Width and height go into the local scale.
		go.transform.localScale = new Vector3(width, height, 1);
		GUITexture gui = go.AddComponent<GUITexture>();
		gui.texture = texture == null ? null : Tex(texture);
		return gui;
	}

	static GUIItemButton Button(string name, Transform parent, float x, float y, float width, float height)
	{
		// Every button's texture carries the button's own name, and Game.Show prints that name.
		return Gui(name, parent, x, y, width, height, name).gameObject.AddComponent<GUIItemButton>();
	}

	static GUIText Text(string name, Transform parent, float x, float y)
	{
		// Unlike Gui, this places by local position. It matches viewport coordinates only while
		// the parents sit at the origin, as every parent built here does.
		GameObject go = Child(name, parent, x, y);
		return go.AddComponent<GUIText>();
	}

	static Texture2D Tex(string name)
	{
		// A 1 × 1 texture, told apart only by the name set next.
		Texture2D texture = new Texture2D(1, 1);
		texture.name = name;
		return texture;
	}
}
