// Builds in code the objects of each scene that the scripts find, bind or look up, with the
// scripts attached, their fields set and the buttons wired. Art is a named blank placeholder.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code when a scene is requested by name: Register maps each name
/// to a builder method, and the scene loader runs that builder at the end of the frame in which the
/// scene was requested. Each builder makes plain objects through Obj and the small helpers over it.
/// It then adds the game's scripts, fills their public fields and hooks the button listeners that
/// call into them. Sprites, materials and textures are empty objects that carry only a name.
/// Objects passed to Engine.Prefab are taken out of the scene, so they are not found, run or drawn
/// themselves.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Only names added here can be loaded; LoadScene prints an error for any other name. Program
	/// calls this before it requests Splash.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["Splash"] = Splash;
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["Vehicleselect"] = Vehicleselect;
		Engine.scenes["LevelSelection"] = LevelSelection;
		Engine.scenes["Level1"] = Level1;
	}

	/// <summary>
	/// Every object in these scenes is made through here. The object joins its parent even when it
	/// starts inactive, so a hidden panel's buttons are built with it and come into view with it.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	// A UI panel: its image shows while it is active.
	static GameObject Panel(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = Obj(name, parent, active);
		// The sprite takes the panel's own name, so the screen listing shows the panel's image
		// under that name.
		g.AddComponent<Image>().sprite = Spr(name);
		return g;
	}

	static Text Txt(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

	/// <summary>
	/// Listeners are added in argument order, and onClick runs them in that order, so a button
	/// given several calls runs them one after another.
	/// </summary>
	static Button Btn(string name, GameObject parent, params UnityAction[] calls)
	{
		Button b = Obj(name, parent).AddComponent<Button>();
		foreach (UnityAction call in calls) b.onClick.AddListener(call);
		return b;
	}

	/// <summary>
	/// Each call gives a new blank that carries only the name; two calls with the same name give
	/// two separate objects.
	/// </summary>
	static Sprite Spr(string name) => new Sprite { name = name };
	static Material Mat(string name) => new Material { name = name };

	static Renderer Draw(GameObject g, string material)
	{
		var r = g.AddComponent<MeshRenderer>();
		r.material = Mat(material);
		return r;
	}

	static GameObject Solid(string name, string tag = "Untagged", GameObject parent = null)
	{
		GameObject g = Obj(name, parent, true, tag);
		g.AddComponent<BoxCollider>();
		return g;
	}

	static void Splash()
	{
		// global:: is needed because inside Scenes the bare name Splash means this method, not the
		// script class.
		Obj("Splash").AddComponent<global::Splash>();
		Obj("LoadingScreen").AddComponent<LoadingScreen>().loadingTexture = new Texture { name = "Loading" };
	}

	static void MainMenu()
	{
		GameObject root = Obj("MainMenu");
		var menu = root.AddComponent<MainMenuBttn_Click>();
		root.AddComponent<AudioSource>();
		menu.soundBttnTexture = new[] { Spr("SoundOn"), Spr("SoundOff") };
		// The Image on the sound button goes into the script's field, not the button itself;
		// soundBttnTexture lists the on sprite first, then the off sprite.
		menu.soudnBttn = Btn("SoundButton", root, menu.soundOnOff).gameObject.AddComponent<Image>();
		// The exit panel starts inactive, and its Yes and No buttons are its children, so they
		// stay hidden with it.
		menu.warning_panel = Panel("ExitPanel", root, false);
		Btn("ExitYes", menu.warning_panel, menu.Quit_app);
		Btn("ExitNo", menu.warning_panel, menu.warning_cancel);
		menu.InOutObj = Panel("SidePanel", root);
		menu.InOutObj.AddComponent<Animator>();
		Btn("SideToggle", root, menu.buttonInOut);
		Txt("ScoreText", root);
		Btn("Play", root, menu.play);
		Btn("MoreGames", root, menu.Moregames);
		Btn("Reset", root, menu.resetGame);
	}

	static void Vehicleselect()
	{
		GameObject root = Obj("CarSelection");
		var shop = root.AddComponent<CarSelection>();
		shop.TotalCoin = Txt("TotalCoin", root);
		shop.Cost = Txt("Cost", Panel("CostPanel", root));
		shop.insufficient = Panel("Insufficient", root);
		shop.lockIcon = new[] { Obj("LockIcon", root).AddComponent<Image>() };
		shop.lockIcon[0].sprite = Spr("Lock");
		shop.buy = Btn("Buy", root, shop.Buy_bttn);
		// Parallel arrays of four: vehiclepack[i] and bttn[i] belong to pack i + 1.
		shop.vehiclepack = new GameObject[4];
		shop.bttn = new Button[4];
		for (int i = 0; i < 4; i++)
		{
			// The copy is needed because a lambda captures the variable, not its value. With i
			// itself, every button would see the 4 left after the loop. With pack, Pack1 passes 1
			// and Pack4 passes 4.
			int pack = i + 1;
			// Only Car1 starts active.
			shop.vehiclepack[i] = Obj("Car" + pack, root, i == 0);
			Draw(shop.vehiclepack[i], "Car" + pack);
			shop.bttn[i] = Btn("Pack" + pack, root, () => shop.pack1(pack));
		}
		// The particle is made without a parent and kept out of the scene, so it is not drawn or
		// found until a copy is made.
		shop.particle = Engine.Prefab(Obj("GreenCore"));
		shop.particle_pos = Obj("ParticlePos", root).transform;
		Btn("Drive", root, shop.Drive_bttn);
		Btn("Back", root, shop.Back_bttn);
	}

	static void LevelSelection()
	{
		GameObject root = Obj("LevelSelection");
		root.AddComponent<AudioSource>();
		// global:: picks the script class over this class's LevelSelection method.
		var farms = root.AddComponent<global::LevelSelection>();
		farms.TotalCoin = Txt("TotalCoin", root);
		farms.TotalXp = Txt("TotalXp", root);
		// Index 0 holds the farm buttons, index 1 the sell controls and index 2 the store, which
		// starts hidden.
		farms.storeSwitchPanel = new[] { Panel("FarmPanel", root), Panel("SellPanel", root), Panel("StorePanel", root, false) };
		farms.ActionBttn = new Button[4];
		farms.ActionText = new Text[4];
		farms.StateText = new Text[4];
		farms.BuyBttn = new Button[4];
		farms.Price = new Text[4];
		for (int i = 0; i < 4; i++)
		{
			// The index passed to the script counts from 0, while the names count from 1: Farm1
			// and BuyFarm1 pass 0, and Farm4 passes 3. The local copy keeps each lambda on its own
			// value.
			int farm = i;
			string n = "" + (i + 1);
			farms.ActionBttn[i] = Btn("Farm" + n, farms.storeSwitchPanel[0], () => farms.saveFarmNumber(farm));
			farms.ActionText[i] = Txt("Farm" + n + "Action", farms.ActionBttn[i].gameObject);
			farms.StateText[i] = Txt("Farm" + n + "State", farms.ActionBttn[i].gameObject);
			farms.BuyBttn[i] = Btn("BuyFarm" + n, farms.storeSwitchPanel[0], () => farms.buyFarm(farm));
			farms.Price[i] = Txt("Price" + n, farms.BuyBttn[i].gameObject);
		}
		// The first farm's buy button is hidden; the other three show.
		farms.BuyBttn[0].gameObject.SetActive(false);
		// Three grain texts, Grain1 to Grain3, under the sell panel.
		farms.GrainQuantity = Enumerable.Range(1, 3).Select(i => Txt("Grain" + i, farms.storeSwitchPanel[1])).ToArray();
		farms.SellBttn = Btn("Sell", farms.storeSwitchPanel[1], farms.sellCrop);
		Btn("Store", root, farms.StoreBttn);
		// An array holding one panel, hidden at start; its Ok button is built inside it.
		farms.insufficient = new[] { Panel("Insufficient", root, false) };
		Btn("InsufficientOk", farms.insufficient[0], farms.insufficientcoin);
		Btn("PlayLevel", root, farms.Level1);
		Btn("Back", root, farms.LevelSelection_Back);

		var help = Obj("FarmTut", root).AddComponent<FarmTut>();
		// Four highlight panels, built as children of the tutorial object.
		help.highlightSquare = Enumerable.Range(1, 4).Select(i => Panel("Highlight" + i, help.gameObject)).ToArray();
		help.TutTextField = Txt("TutText", help.gameObject);
		// HelpOn passes 1 and HelpOff passes 0 to the same method.
		Btn("HelpOn", help.gameObject, () => help.closeAllFunction(1));
		Btn("HelpOff", help.gameObject, () => help.closeAllFunction(0));
	}

	static void Level1()
	{
		// The level's managing scripts share one object, and the camera is its child.
		GameObject manager = Obj("GameManager");
		var game = manager.AddComponent<GamePlay>();
		var loader = manager.AddComponent<LoadCar>();
		manager.AddComponent<AD>();
		manager.AddComponent<soundControll>();
		manager.AddComponent<TrollyManagement>();
		var tutorial = manager.AddComponent<Tutorial>();
		Obj("MainCamera", manager).AddComponent<FollowTarget>();
		GameObject top = Obj("TopBar");
		Txt("coin_txt", top);
		Txt("score_txt", top);
		Txt("task_txt", top);

		GameObject field = Obj("Field");
		var plants = field.AddComponent<Creatplants>();
		// Thirteen slots filled by index: 0, 3, 5, 6, 8, 9, 10, 11 and 12 get objects below, and
		// 1, 2, 4 and 7 stay null.
		GameObject[] ui = game.UI = new GameObject[13];
		ui[0] = Panel("LevelComplete");
		Btn("NextLevel", ui[0], game.Level);
		Btn("CompleteMenu", ui[0], game.Menu);
		Btn("CompleteVehicles", ui[0], game.Vehicle);
		ui[3] = Panel("PausePanel");
		Btn("Resume", ui[3], game.Resume);
		Btn("PauseMenu", ui[3], game.Menu);
		Btn("PauseLevels", ui[3], game.Level);
		ui[5] = Obj("HUD");
		Btn("Pause", ui[5], game.Pause);
		GameObject promo = Btn("PromoAd", ui[5], game.AD1).gameObject;
		promo.AddComponent<Image>();
		// Eight promo sprites, Promo1 to Promo8, on the promo button.
		promo.AddComponent<RandomAd>().AdList = Enumerable.Range(1, 8).Select(i => Spr("Promo" + i)).ToArray();
		ui[6] = Obj("StartImage");
		ui[6].AddComponent<Image>();
		// The two start sprites are Ready, then Go; the StartImage above has an Image with no
		// sprite set.
		game.StartSprite = new[] { Spr("Ready"), Spr("Go") };
		ui[8] = Panel("ExitWarning");
		Btn("WarningNo", ui[8], game.warning_cancel);
		Btn("WarningYes", ui[8], game.Quit_app);
		ui[9] = Panel("Controls");
		Obj("Steer", ui[9]);
		Btn("SwitchVehicle", ui[9], loader.switchCar);
		// Attach and Detach start hidden inside the controls panel.
		Btn("Attach", ui[9], loader.attachedObj).gameObject.SetActive(false);
		Btn("Detach", ui[9], loader.ditachAttachedObj).gameObject.SetActive(false);
		ui[10] = Panel("TutorialPanel");
		tutorial.TutTextField = Txt("TutText", ui[10]);
		// Index 0 is the wheel tutorial panel and index 1 the tilt one.
		game.tut = new[] { Panel("WheelTut", ui[10]), Panel("TiltTut", ui[10]) };
		Btn("TutorialOk", ui[10], game.hideTutorial);
		ui[11] = Panel("CropPanel");
		string[] crops = { "SowWheat", "SowBarley", "SowCorn" };
		// One button for each crop, in the order of crops: 0 is wheat, 1 is barley and 2 is corn.
		for (int i = 0; i < 3; i++)
		{
			int crop = i;
			// Each click runs three listeners in this order: the crop number goes to Creatplants
			// first, then the sow panel and the controls update.
			Btn(crops[i], ui[11], () => plants.getNewCropNumber(crop), game.sowPanelUpdate, game.showControll);
		}
		ui[12] = Panel("HarvestDone");
		// switchCar runs before showControll.
		Btn("SwitchToTractor", ui[12], loader.switchCar, game.showControll);
		game.arrow = Obj("Arrow");
		Draw(game.arrow, "Arrow");
		game.shadow = Obj("Shadow");
		game.Force = Obj("Force");
		game.fade = Obj("Fade");
		game.camRig = Obj("CamRig");

		// A single explosion prefab is shared by every vehicle's CarGameplay.
		GameObject explosion = Engine.Prefab(Obj("explosion_asteroid"));
		Draw(explosion, "Explosion");
		// A single grain texture is shared by the unloaders and the markets.
		var grain = new Texture { name = "Grain" };
		// The base for tractors and harvesters: a solid with a body, sound and the driving
		// scripts, which start disabled.
		GameObject Vehicle(string name)
		{
			GameObject v = Solid(name);
			Draw(v, name);
			v.AddComponent<Rigidbody>();
			v.AddComponent<AudioSource>();
			v.AddComponent<CarController>().enabled = false;
			v.AddComponent<CarAudio>().enabled = false;
			v.AddComponent<CarUserControl>().enabled = false;
			v.AddComponent<CarGameplay>().partical_prefab = explosion;
			return v;
		}
		GameObject Tractor(string name)
		{
			GameObject t = Vehicle(name);
			t.AddComponent<CharacterJoint>();
			var cultivate = t.AddComponent<Caltivate>();
			// The hitch is a solid child, and JointTrolly sits on it, not on the tractor.
			Solid("Hitch", "Untagged", t).AddComponent<JointTrolly>();
			cultivate.wheelCollid = Obj("Wheel", t).AddComponent<WheelCollider>();
			cultivate.skidMaterial = Mat("Skid");
			cultivate.markWidth = 1.8f;
			// Prefab works through the children too, so the hitch and wheel leave the scene with
			// the tractor.
			return Engine.Prefab(t);
		}
		GameObject Harvester(string name)
		{
			GameObject h = Vehicle(name);
			Solid("Cutter", "Untagged", h).AddComponent<CutterBlade>();
			Obj("Reel", h).AddComponent<Cutter>().speed = 90;
			GameObject unload = Solid("TrollyTrigger", "Untagged", h);
			var unloader = unload.AddComponent<UnLoader>();
			GameObject pipe = Obj("Pipe", unload);
			Draw(Obj("GrainFlow", pipe), "GrainFlow");
			Obj("Spout", unload);
			Draw(Obj("UnloadMark", unload), "UnloadMark").enabled = false;
			Obj("UnloadPoint", unload);
			// unLoader points at the pipe, which holds the GrainFlow child.
			unloader.unLoader = pipe.transform;
			unloader.textures = new[] { grain };
			return Engine.Prefab(h);
		}
		GameObject Parked(string name)
		{
			GameObject p = Obj(name);
			Draw(p, name);
			return Engine.Prefab(p);
		}
		// Index order: 0 and 1 are tractors, 2 and 3 harvesters, and 4 and 5 parked harvesters
		// with no scripts.
		game.Players = new[] { Tractor("Tractor"), Tractor("Tractor2"), Harvester("Harvester"), Harvester("Harvester2"), Parked("ParkedHarvester"), Parked("ParkedHarvester2") };

		// Each implement is a solid body with drag 10 and a solid trigger child that carries the
		// given tag. The tags differ from the object names.
		GameObject Implement(string name, string trigger, string tag)
		{
			GameObject g = Solid(name);
			Draw(g, name);
			g.AddComponent<Rigidbody>().drag = 10;
			Solid(trigger, tag, g);
			return g;
		}
		GameObject cultivator = Implement("Cultivator", "CultivatorTrigger", "Caltivatore");
		// Sets the cultivator's own collider to 3.6 by 1.5 by 1.5.
		cultivator.GetComponent<BoxCollider>().size = new Vector3(3.6f, 1.5f, 1.5f);
		cultivator.AddComponent<Caltivator>();
		GameObject sower = Implement("SowMachine", "SowTrigger", "SowM");
		var sow = sower.AddComponent<Sow>();
		sow.wheelCollid = Obj("SowWheel", sower).AddComponent<WheelCollider>();
		sow.skidMaterial = Mat("Skid");
		GameObject sprayer = Implement("Sprayer", "SprayTrigger", "SprayM");
		// The spray water starts inactive under the sprayer.
		GameObject water = Obj("Water", sprayer, false);
		Draw(water, "Water");
		sprayer.AddComponent<Spray>().water = water;
		sprayer.AddComponent<openwings>();
		sprayer.AddComponent<Animator>();
		GameObject trolley = Implement("Trolley", "TrolleyTrigger", "Trolley");
		Solid("Container", "Container", trolley);
		Draw(Obj("grain_obj", trolley), "Grain");
		// Order: 0 is the cultivator, 1 the sower, 2 the sprayer and 3 the trolley.
		game.farmEquipment = new[] { cultivator, sower, sprayer, trolley };

		// A drawn solid kept out of the scene as a prefab.
		GameObject Spot(string name, string tag = "Untagged")
		{
			GameObject g = Solid(name, tag);
			Draw(g, name);
			return Engine.Prefab(g);
		}
		// Three field trigger prefabs, tagged Field1 to Field3.
		plants.fieldTrigger = Enumerable.Range(1, 3).Select(i => Engine.Prefab(Solid("Field" + i + "Trigger", "Field" + i))).ToArray();
		// Each crop array holds the sprout, then the grown plant; only the grown one has a tag.
		plants.crop1 = new[] { Spot("WheatSprout"), Spot("Wheat", "Wheat") };
		plants.crop2 = new[] { Spot("BarleySprout"), Spot("Barley", "Barlley") };
		plants.crop3 = new[] { Spot("CornSprout"), Spot("Corn", "Corn") };
		// Index order: Dead, Cultivated, Sowed, Sprayed. Each farm below starts drawn with Dead.
		plants.farmMaterials = new[] { Mat("Dead"), Mat("Cultivated"), Mat("Sowed"), Mat("Sprayed") };
		plants.farm = Enumerable.Range(1, 4).Select(i => Obj("Farm" + i)).ToArray();
		for (int i = 0; i < 4; i++)
		{
			// The farms sit 40 apart on x: at 0, 40, 80 and 120.
			plants.farm[i].transform.position = new Vector3(40 * i, 0, 0);
			Draw(plants.farm[i], "Dead");
		}
		plants.triggers = new[] { Spot("CultivateSpot", "Caltivated"), Spot("SowSpot", "Sow"), Spot("SpraySpot", "Spray") };
		// A market starts inactive with a FillTrolley whose mode is set by use. Its Flow and Mark
		// children also start inactive.
		GameObject Market(string name, Action<FillTrolley> use)
		{
			GameObject g = Solid(name);
			g.SetActive(false);
			var fill = g.AddComponent<FillTrolley>();
			fill.changeInterval = 0.33f;
			fill.textures = new[] { grain };
			use(fill);
			Draw(Obj(name + "Flow", g, false), "GrainFlow");
			Draw(Obj(name + "Mark", g, false), "Mark");
			return g;
		}
		// Store1 to Store3 have fill set.
		plants.sellTrigger = Enumerable.Range(1, 3).Select(i => Market("Store" + i, f => f.fill = true)).ToArray();
		// Index 0 is the silo, with collect set; index 1 is the market, with sell set.
		plants.collectionTrigger = new[] { Market("Silo", f => f.collect = true), Market("Market", f => f.sell = true) };

		loader.objPostion = Obj("SpawnPoints");
		// Two spawn points under SpawnPoints: the tractor's at (0, 0, -20), turned 90 degrees
		// about y, and the harvester's at (10, 0, -20), turned -90.
		Transform spawn = Obj("TractorSpawn", loader.objPostion).transform;
		spawn.position = new Vector3(0, 0, -20);
		spawn.rotation = Quaternion.Euler(0, 90, 0);
		spawn = Obj("HarvesterSpawn", loader.objPostion).transform;
		spawn.position = new Vector3(10, 0, -20);
		spawn.rotation = Quaternion.Euler(0, -90, 0);
		// The rock is tagged collision and sits 20 beyond the spawns along -z; the ground is
		// tagged ground.
		Solid("Rock", "collision").transform.position = new Vector3(0, 0, -40);
		Solid("Ground", "ground");
	}
}
