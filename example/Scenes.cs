/*
 * Builds every scene's objects in code: Register binds five scene names to builder methods. Each
 * builder places named objects, puts them into the game components' public fields and hides what
 * must start hidden. Small helpers make a positioned object, hide it, add a sprite button, a box
 * collider for rays, or a tagged camera at z -10. Through a camera at (0, 0, -10), the point x 0,
 * y -2 lands at screen (400, 160). The car builder fixes the order of each car's children, and the
 * level's body lookups rely on that order.
 */
using UnityEngine;

/// <summary>
/// The host's scenes, in build order: each builder makes the objects that the scripts find by name
/// or tag, with the game's own components and their inspector values. Cameras look down +Z at 40
/// pixels a unit, so a unit is 40 pixels on the 800 x 480 screen; the level's controls stand in
/// front of the camera "hcamera", away from the world.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("MainMenuScene", MainMenu);
		Engine.AddScene("ModeSelection_crazyDriver", ModeSelection);
		Engine.AddScene("CarSelection_crazyDriver", CarSelection);
		Engine.AddScene("LevelSelection_crazyDriver", LevelSelection);
		Engine.AddScene("Level1", Level);
	}

	static GameObject Make(string name, float x, float y, float z = 0, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		// The parent is set before the position, so x, y and z are local. Steering at -2 under
		// DrivingStyle at (0, 0, -1) lands at world (-2, 0, -1).
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static GameObject Hidden(GameObject g)
	{
		// Returning the same object lets builders hide it inline, inside a call or an assignment.
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Every picture is 100 x 50 pixels, the size that Button's summary gives.
	/// </summary>
	static Sprite Picture(string name) { return new Sprite { name = name, rect = new Rect(0, 0, 100, 50) }; }

	static AudioClip Clip(string name) { return new AudioClip { name = name, length = 1f }; }

	static TextMesh Text(string name, float x, float y, Transform parent = null) { return Make(name, x, y, 0, parent).AddComponent<TextMesh>(); }

	/// <summary>A menu button: 100 x 50 pixels around its position.</summary>
	static GameObject Button(string name, float x, float y, Transform parent = null)
	{
		GameObject g = Make(name, x, y, 0, parent);
		// The sprite and both DialogButton textures carry the button's name, so Show prints that
		// name as the sprite.
		g.AddComponent<SpriteRenderer>().sprite = Picture(name);
		DialogButton b = g.AddComponent<DialogButton>();
		b.texture1 = b.texture2 = Picture(name);
		return g;
	}

	/// <summary>Something the scripts find by a ray: a box of that size.</summary>
	static GameObject Box(string name, float x, float y, float z, float w, float h, float d, Transform parent = null)
	{
		GameObject g = Make(name, x, y, z, parent);
		// A ray from a screen point here starts on the camera's z plane and runs along +Z, so
		// boxes meant to be touched sit at a larger z than their camera. A box 2 x 1.25 covers 80
		// x 50 pixels.
		g.AddComponent<BoxCollider>().size = new Vector3(w, h, d);
		return g;
	}

	static Camera MainCamera(string name, float x)
	{
		GameObject g = Make(name, x, 0, -10);
		// Camera.main looks for this tag; at z -10 the camera stays behind the z 0 objects it
		// views.
		g.tag = "MainCamera";
		return g.AddComponent<Camera>();
	}

	static void MainMenu()
	{
		MainCamera("Main Camera", 0);
		new GameObject("Chartboost");
		GameObject background = Make("Background", 0, 0, 10);
		background.AddComponent<SpriteRenderer>().sprite = Picture("background");
		background.AddComponent<MultiresolutionObject>();
		Make("Logo", 0, 4, 5).AddComponent<MultiResGameObject>();
		Button("PlayButton", 0, -2);
		Button("RateUsBtn", -6, -4);
		GameObject more = Button("MoreButton", 6, -4);
		GameObject car = Make("MenuCar", -12, -3, 5);
		// The car is turned 90 degrees about Y, so its forward axis points along +X across the
		// screen.
		car.transform.localRotation = Quaternion.Euler(0, 90, 0);
		Make("MenuCarBody", 0, 0, 0, car.transform);
		// Steering and Tilt are children of this object, so they show only when a script activates
		// DrivingStyle.
		GameObject style = Hidden(Make("DrivingStyle", 0, 0, -1));
		GameObject music = Box("MusicButton", 8, 4, 0, 2, 1.25f, 1);
		music.AddComponent<SpriteRenderer>().sprite = Picture("music_off");

		MainMenuSceneScript menu = Make("MainMenu", 0, 0).AddComponent<MainMenuSceneScript>();
		menu.Car = car.transform;
		menu.people = new[] { Make("Person1", -4, -3, 5), Make("Person2", 4, -3, 5) };
		foreach (GameObject person in menu.people)
			person.AddComponent<Animator>();
		menu.MoreButton = more;
		menu.settings = Box("Settings", -8, 4, 0, 2, 1.25f, 1);
		menu.drivingstyle = style;
		menu.steering = Box("Steering", -2, 0, 0, 3, 1.25f, 1, style.transform);
		menu.tilt = Box("Tilt", 2, 0, 0, 3, 1.25f, 1, style.transform);
		menu.MusicButton = music;
		menu.OnImage = Picture("music_on");
		menu.OffImage = Picture("music_off");
		menu.sound_touch = Clip("click");
		menu.Menubackground = Clip("menu music");
	}

	static void ModeSelection()
	{
		MainCamera("Main Camera", 0);
		ModeClickListener modes = Make("ModeSelection", 0, 0).AddComponent<ModeClickListener>();
		// The listener object carries the mode music; each mode button gets its own click source
		// below.
		modes.gameObject.AddComponent<AudioSource>().clip = Clip("mode music");
		modes.FreeMode = Button("FreeMode", -4, 0);
		modes.QuestMode = Button("QuestMode", 4, 0);
		modes.FreeMode.AddComponent<AudioSource>().clip = Clip("click");
		modes.QuestMode.AddComponent<AudioSource>().clip = Clip("click");
	}

	static void CarSelection()
	{
		MainCamera("Main Camera", 0);
		CarSelection_crazyDriver selection = Make("CarSelection", 0, 0).AddComponent<CarSelection_crazyDriver>();
		selection.rightBtn = Button("Right", 8, 0);
		selection.leftBtn = Button("Left", -8, 0);
		selection.playBtn = Button("Play", 0, -5);
		selection.buyBtn = Button("Buy", 5, -5);
		selection.cashText = Text("Cash", -8, 5);
		// Two colour buttons at x -3 and 3, on row y 4, which is 160 pixels above the screen
		// centre.
		selection.color_buttons = new[] { Button("red", -3, 4), Button("blue", 3, 4) };
		selection.lockBadge = Make("LockBadge", 0, 2);
		selection.lockBadge.AddComponent<Animation>();
		selection.loading = Hidden(Make("Loading", 0, 0, -2));
		selection.RotateCars = true;
		selection.Cars = new CarDetails[3];
		for (int i = 0; i < 3; i++)
		{
			// The cars are boat1 to boat3. Only the first starts active, and prices run 0, 1000,
			// 2000, written on each price tag too.
			string name = "boat" + (i + 1);
			GameObject car = Make(name, 0, -1, 5);
			GameObject body = Make("Body", 0, 0, 0, car.transform);
			// The texture goes in material slot 1, which Material_Index 1 points at; slot 0 keeps
			// a plain material.
			body.AddComponent<Renderer>().materials = new[] { new Material(), new Material { mainTexture = (Texture)Resources.Load("Car Textures/" + name + "_red") } };
			selection.Cars[i] = new CarDetails { car = i == 0 ? car : Hidden(car), body = body, Material_Index = 1, GUI_GameObject = Make(name + "_gui", 0, -3), PriceTag = Make(name + "_price", 2, 2), price = i * 1000 };
			selection.Cars[i].PriceTag.AddComponent<TextMesh>().text = (i * 1000).ToString();
		}
	}

	static void LevelSelection()
	{
		MainCamera("Main Camera", 0);
		new GameObject("MainMenuSound").AddComponent<AudioSource>().clip = Clip("menu music");
		new GameObject("btnClickSound").AddComponent<AudioSource>().clip = Clip("click");
		GameObject levels = Make("Levels", 0, 0);
		for (int i = 0; i < 3; i++)
			Button("Level" + (i + 1), -6 + 4 * i, 3, levels.transform).GetComponent<DialogButton>().Tagging = i;
		LevelSelctionClickListener buttons = Make("LevelSelection", 0, 0).AddComponent<LevelSelctionClickListener>();
		// The OK button is a child of LockedDialog at local (0, -1), so it sits at world (0, -1,
		// -1).
		buttons.lockeddialog = Make("LockedDialog", 0, 0, -1);
		buttons.OK = Button("OK", 0, -1, buttons.lockeddialog.transform);
		buttons.back = Button("Back", 8, 5);

		LevelSelectionSceneScript pictures = Make("LevelPicker", 0, 0).AddComponent<LevelSelectionSceneScript>();
		pictures.gameObject.AddComponent<AudioSource>();
		pictures.sound_touch = Clip("click");
		pictures.LevelPictures = new GameObject[3];
		pictures.Locks = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			pictures.LevelPictures[i] = Box("Picture" + (i + 1), -6 + 4 * i, -2, 0, 2, 1.5f, 1);
			// Each lock shares its picture's x and y, one unit nearer the camera, and stays hidden
			// until a script shows it.
			pictures.Locks[i] = Hidden(Make("Lock" + (i + 1), -6 + 4 * i, -2, -1));
		}
		pictures.levelLockedDialogue = Hidden(Make("LevelLockedDialogue", 0, 0, -2));
		// At local (4, 0, 0) the close box sits at world (4, 0, -2) and hides together with the
		// dialogue.
		Box("CloseLocked", 4, 0, 0, 2, 1.25f, 1, pictures.levelLockedDialogue.transform);
		pictures.Backbutton = Box("BackButton", 8, -5, 0, 2, 1.25f, 1);
		pictures.loading = Hidden(Make("Loading", 0, 0, -3));
	}

	/// <summary>A car of the level: body, roof, four wheels, and the scripts that drive it.</summary>
	static GameObject Car(string name, Transform cars, GameObject steeringWheel)
	{
		GameObject car = Make(name, 0, 0, 0, cars);
		car.tag = "Boats";
		car.AddComponent<Rigidbody>().mass = 100;
		car.AddComponent<AudioSource>();
		// The car's children are added in a fixed order: Collider is 0, Roof is 1, Body is 2, then
		// the four wheels. Level reads each car's body as child 2.
		GameObject body = Box("Collider", 0, 0.8f, 0, 2, 1, 4, car.transform);
		body.tag = "Collider";
		GameObject roof = Box("Roof", 0, 1.6f, 0, 1.8f, 0.4f, 2, car.transform);
		roof.tag = "Collider2";
		foreach (GameObject part in new[] { body, roof })
		{
			part.AddComponent<CollisionDetection>();
			part.AddComponent<ColliderScript>();
		}
		Make("Body", 0, 0.8f, 0, car.transform).AddComponent<Renderer>().materials = new[] { new Material(), new Material() };
		car.AddComponent<Rotation>().steeringWheel = steeringWheel;
		CarController controller = car.AddComponent<CarController>();
		controller.enginePower = 300;
		controller.crashsound = Clip("crash");
		controller.wheels = new Transform[4];
		controller.tyre = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			// Even i goes left at x -0.9, odd i right at 0.9, and the first two go to the front at
			// z 1.3. So WheelFL sits at (-0.9, 0.4, 1.3) and WheelRR at (0.9, 0.4, -1.3).
			GameObject wheel = Make(new[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR" }[i], i % 2 == 0 ? -0.9f : 0.9f, 0.4f, i < 2 ? 1.3f : -1.3f, car.transform);
			wheel.AddComponent<WheelCollider>();
			controller.wheels[i] = wheel.transform;
			controller.tyre[i] = Make("Tyre", 0, 0, 0, wheel.transform).transform;
		}
		// frdisks holds the front pair, wheels 0 and 1.
		controller.frdisks = new[] { controller.wheels[0], controller.wheels[1] };
		return car;
	}

	static HumanAI Pedestrian(string name, float x, float z, float facing, bool walk)
	{
		GameObject g = Make(name, x, 0, z);
		g.transform.localRotation = Quaternion.Euler(0, facing, 0);
		g.AddComponent<Rigidbody>();
		g.AddComponent<BoxCollider>().size = new Vector3(0.6f, 1, 0.6f);
		// The 1-unit-high box is raised 0.6, so it spans y 0.1 to 1.1 above the pedestrian's
		// origin.
		g.GetComponent<BoxCollider>().center = new Vector3(0, 0.6f, 0);
		g.AddComponent<Animator>();
		g.AddComponent<AudioSource>().clip = Clip("scream");
		// The arrow floats 3 units above the pedestrian and starts hidden; GameController's
		// PickTarget shows it on the current target.
		GameObject arrow = Hidden(Make(name + "Arrow", 0, 3, 0, g.transform));
		arrow.AddComponent<ArrowAnimator>();
		HumanAI human = g.AddComponent<HumanAI>();
		human.IdleAnim_clip = new AnimationClip { name = "Idle", length = 1 };
		human.DieAnim_clip = new AnimationClip { name = "Die", length = 1 };
		human.WalkSpeed = 1;
		human.RunSpeed = 3;
		human.walkonStart = walk;
		human.PointingArrow = arrow;
		return human;
	}

	static GameObject Traffic(string name, float x, float z, float facing)
	{
		// Traffic is a car-sized box, 2 x 1 x 4, turned to face along its lane.
		GameObject g = Box(name, x, 0.8f, z, 2, 1, 4);
		g.transform.localRotation = Quaternion.Euler(0, facing, 0);
		g.AddComponent<Rigidbody>();
		g.AddComponent<Movement>();
		return g;
	}

	/// <summary>A screen of two buttons with the script that listens to them.</summary>
	static GameObject PauseScreen(string name, string restart, string mainmenu)
	{
		// Each screen starts hidden at x 1000, in front of hcamera, with the listener on the
		// screen itself. Its buttons at -3 and 3 project to screen x 280 and 520.
		GameObject screen = Hidden(Make(name, 1000, 0, -1));
		LevelFailedClickListener listener = screen.AddComponent<LevelFailedClickListener>();
		listener.restartBtn = Button(restart, -3, 0, screen.transform);
		listener.mainmenuBtn = Button(mainmenu, 3, 0, screen.transform);
		return screen;
	}

	static void Level()
	{
		// hcamera sits at x 1000, away from the world at the origin, so it sees only the controls.
		// It is the only camera in this scene tagged MainCamera, so Camera.main gives it.
		Camera hcamera = MainCamera("hcamera", 1000);
		// Through hcamera the wheel at (993, -3) lands at screen (120, 120). Gas at (1008.25,
		// -3.5) lands at (730, 100) as a 12-pixel box.
		GameObject wheel = Box("SteeringWheel", 993, -3, 0, 3, 3, 1);
		GameObject gas = Box("Gas", 1008.25f, -3.5f, 0, 0.3f, 0.3f, 0.3f);
		Box("Break", 1005.5f, -3.5f, 0, 0.3f, 0.3f, 0.3f);
		GameObject gear = Make("gear", 1008, 2, 0);
		Box("Gearlevel", 0, 0, 0, 1, 1, 1, gear.transform).AddComponent<Animation>();
		Make("Gear_Base", 0, -0.5f, 0, gear.transform);
		Make("Label", -1, 0).AddComponent<GUITexture>();

		GameObject cars = Make("Cars", 0, 0);
		cars.tag = "Cars";
		// All three cars share the one steering wheel, and each car's Rotation hides it in Start.
		GameObject[] boats = { Car("boat1", cars.transform, wheel), Car("boat2", cars.transform, wheel), Car("boat3", cars.transform, wheel) };

		// This camera is named MainCamera but carries no tag, so Camera.main does not return it.
		Camera follow = Make("MainCamera", 0, 5, -10).AddComponent<Camera>();
		Camera inside = Make("Main Camera", 0, 1.5f, 0).AddComponent<Camera>();
		inside.gameObject.AddComponent<AudioSource>().clip = Clip("horn");
		inside.gameObject.AddComponent<Taffic>();
		CameraSwitch cameraSwitch = Make("CameraSwitch", 0, 0).AddComponent<CameraSwitch>();
		cameraSwitch.camSwitch = Box("CamSwitch", 1009, 5, 0, 2, 1.25f, 1);
		cameraSwitch.outsidecamera = follow;
		cameraSwitch.insidecamera = inside;
		cameraSwitch.hcamera = hcamera;
		Make("CameraPivot", 0, 2, 0).AddComponent<Pivotrotate>();

		// Ground is 200 by 400 with its top at y 0; scripts that look for the Terrain tag find it
		// and the Bar.
		Box("Ground", 0, -0.5f, 0, 200, 1, 400).tag = "Terrain";
		Box("Bar", 0, 1.6f, -15, 10, 0.3f, 1).tag = "Terrain";
		Box("Inverter", -20, 0.25f, 1, 1, 0.5f, 1).GetComponent<BoxCollider>().isTrigger = true;
		Box("RoadEnd", 30, 0.8f, -1, 1, 2, 2).tag = "destroy";
		Traffic("Traffic1", -14, -1, 90);
		Traffic("Traffic2", 14, 1, -90);
		Make("Light", 0, 10, 0).AddComponent<Light>().gameObject.AddComponent<Lightcontrol>();
		Make("Windmill", 10, 5, 40).AddComponent<RotateBehaviour>().Speed = new Vector3(0, 90, 0);
		GameObject marker = Make("Marker", 0, 0.1f, 50);
		marker.AddComponent<Renderer>();
		marker.AddComponent<PassengerAnimatio>();

		GameObject gamePlay = Make("GamePlay", 0, 0);
		gamePlay.tag = "GamePlay";
		GamePlayScript play = gamePlay.AddComponent<GamePlayScript>();
		GameController controller = gamePlay.AddComponent<GameController>();
		// Entries go by CurrentLevel: level 0 asks for 2 kills in 60 seconds, level 1 for 3 in 90,
		// level 2 for 3 in 120. GameController indexes this array directly, so there is no entry
		// past 2.
		gamePlay.AddComponent<Levels>().LevelInformation = new[] { new LevelInfo { AnimsToKill = 2, Time = 60 }, new LevelInfo { AnimsToKill = 3, Time = 90 }, new LevelInfo { AnimsToKill = 3, Time = 120 } };
		// PickTarget takes the first living pedestrian in this order, so Pedestrian1 is the first
		// target.
		controller.Pedestrians = new[] { Pedestrian("Pedestrian1", 0, 25, 0, false), Pedestrian("Pedestrian2", -20, 10, 180, true), Pedestrian("Pedestrian3", 0, 35, 180, false) };
		// The follow camera keeps its default 10 units behind and 5 above the GamePlay object at
		// the origin.
		follow.gameObject.AddComponent<SmoothFollowPlayer>().target = gamePlay.transform;

		play.Maincam = follow;
		play.hcamera = hcamera;
		// This is free mode's round length; quest mode takes its LevelInfo.Time instead.
		play.GameplayTimer = 60;
		play.loading = Hidden(Make("Loading", 1000, 0, -5));
		play.pauseBtn = Button("PauseButton", 990, 5);
		play.deductionMoney = Hidden(Make("DeductionMoney", 1000, 3, -1));
		play.deductionMoney.AddComponent<TextMesh>().text = "-500";
		play.Kills_text = Text("KillsText", 996, 5);
		play.Timer_text = Text("TimerText", 1000, 5);
		play.Cash_text = Text("CashText", 1004, 5);
		// Child 2 of each car is its Body, by the order in which Car creates the children.
		play.Car1_body = boats[0].transform.GetChild(2).gameObject;
		play.Car2_body = boats[1].transform.GetChild(2).gameObject;
		play.Car3_body = boats[2].transform.GetChild(2).gameObject;
		play.timeup = Picture("timeup");
		play.crashed = Picture("crashed");
		play.Completed = Picture("completed");

		play.GameOverDialogue = Hidden(Make("GameOverDialogue", 1000, 0, -2));
		play.GameOverDialogue.AddComponent<SpriteRenderer>();
		Transform dialog = play.GameOverDialogue.transform;
		// These buttons are local to GameOverDialogue at (1000, 0, -2), so Restart sits at world
		// (996, -2, -2) and projects to screen (240, 160).
		play.Restart = Hidden(Box("Restart", -4, -2, 0, 3, 1.25f, 0.2f, dialog));
		play.Next = Hidden(Box("Next", 0, -2, 0, 3, 1.25f, 0.2f, dialog));
		play.Mainmenu = Hidden(Box("Mainmenu", 4, -2, 0, 3, 1.25f, 0.2f, dialog));
		play.Cashshow = Hidden(Text("Cashshow", -2, 1, dialog).gameObject);
		play.Timeshow = Hidden(Text("Timeshow", 2, 1, dialog).gameObject);

		play.FM_pauseScreen = PauseScreen("FreePauseScreen", "FreeRestart", "FreeMainMenu");
		play.CM_pauseScreen = PauseScreen("QuestPauseScreen", "QuestRestart", "QuestMainMenu");
		play.LvlFailed1_Screen = PauseScreen("LevelFailed1Screen", "Failed1Restart", "Failed1MainMenu");
		play.LvlFailed2_Screen = PauseScreen("LevelFailed2Screen", "Failed2Restart", "Failed2MainMenu");

		play.LvlObj1_Screen = Hidden(Make("ObjectiveScreen", 1000, 0, -1));
		// Only the first objective screen gets a listener and an OK button; the second and third
		// are bare.
		LevelObjectiveClickListener objective = play.LvlObj1_Screen.AddComponent<LevelObjectiveClickListener>();
		objective.Ok = Button("ObjectiveOK", 0, -2, play.LvlObj1_Screen.transform);
		play.LvlObj2_Screen = Hidden(Make("Objective2Screen", 1000, 0, -1));
		play.LvlObj3_Screen = Hidden(Make("Objective3Screen", 1000, 0, -1));

		play.LevelSucceed_Screen = Hidden(Make("SuccessScreen", 1000, 0, -1));
		LevelSucessClickListener success = play.LevelSucceed_Screen.AddComponent<LevelSucessClickListener>();
		Transform screen = play.LevelSucceed_Screen.transform;
		success.Mainmenu = Button("SuccessMainMenu", -4, -2, screen);
		success.restartBtn = Button("SuccessRestart", 0, -2, screen);
		// The success screen's three buttons sit at x -4, 0 and 4.
		success.NextBtn = Button("SuccessNext", 4, -2, screen);
		success.LevelNo_text = Text("LevelNumber", 0, 1, screen);
	}
}
