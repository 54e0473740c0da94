// The game's scenes, built in code in place of the scene files: the real components with their fields filled.
// An object is named after the field that holds it (field[i] for array entries); a button not held by a field is
// named after the method its onClick calls.
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// These names are what Application.LoadLevel and each level's sceneName look up; Program's
		// static constructor calls this before the first load.
		Engine.Register("MainMenu", MainMenuScene);
		Engine.Register("InAppPurchase", InAppPurchaseScene);
		Engine.Register("LevelSelect", LevelSelectScene);
		Engine.Register("Level", LevelScene);
		Engine.Register("Delivery", DeliveryScene);
	}

	static void MainMenuScene()
	{
		var menu = Add<MainMenu>("MainMenu");
		var root = menu.gameObject;
		// The four panels hang under the MainMenu object and every button under its panel, so
		// hiding a panel takes its buttons out of reach of click.
		menu.MainPanel = Obj("MainPanel", root);
		menu.Settings = Obj("Settings", root);
		menu.Rate = Obj("Rate", root);
		menu.Exit = Obj("Exit", root);
		menu.playbtn = Btn("playbtn", menu.MainPanel, menu.play);
		menu.volumeBtn = Btn("volumeBtn", menu.MainPanel, menu.triggerAudio);
		// The sprite is null when Resources/on.png is absent beside the program.
		menu.volumeBtn.gameObject.AddComponent<Image>().sprite = Resources.Load<Sprite>("on");
		Btn("settings", menu.MainPanel, menu.settings);
		Btn("RateWin", menu.MainPanel, menu.RateWin);
		Btn("rateUrl", menu.MainPanel, menu.rateUrl);
		Btn("moregames", menu.MainPanel, menu.moregames);
		menu.Score = Add<Text>("Score", menu.MainPanel);
		Btn("optTilt", menu.Settings, menu.optTilt);
		Btn("optTouch", menu.Settings, menu.optTouch);
		Btn("optSteer", menu.Settings, menu.optSteer);
		Btn("Ok", menu.Settings, menu.Ok);
		Btn("Now", menu.Rate, menu.Now);
		Btn("later", menu.Rate, menu.later);
		Btn("yespressed", menu.Exit, menu.yespressed);
		Btn("Nopressed", menu.Exit, menu.Nopressed);
	}

	static void InAppPurchaseScene()
	{
		var shop = Add<inappurchase>("inappurchase");
		var root = shop.gameObject;
		root.AddComponent<AudioSource>();
		shop.sound_touch = new AudioClip();
		// Named after the keys their purchases are saved under, which isItemPurchased reads by name.
		shop.Cars = new[] { Obj("car0"), Obj("car1") };
		shop.maincanvas = Obj("maincanvas", root);
		// The purchase dialog and the not-enough screen start inactive, so their buttons can't be
		// clicked until something shows them.
		shop.buycar = Obj("buycar", root, false);
		shop.notEnoughscr = Obj("notEnoughscr", root, false);
		shop.score = Add<Text>("score", shop.maincanvas);
		shop.carprice = Add<Text>("carprice", shop.maincanvas);
		Btn("backteam", shop.maincanvas, shop.backteam);
		Btn("nextteam", shop.maincanvas, shop.nextteam);
		// Held by the buy field and so named buy, although its onClick calls bikeselect.
		shop.buy = Btn("buy", shop.maincanvas, shop.bikeselect);
		shop.play = Btn("play", shop.maincanvas, shop.playlevel);
		Btn("BUYCAR", shop.buycar, shop.BUYCAR);
		Btn("DNTBUYCAR", shop.buycar, shop.DNTBUYCAR);
		Btn("watchVideo", shop.notEnoughscr, shop.watchVideo);
		Btn("OK", shop.notEnoughscr, shop.OK);
	}

	static void LevelSelectScene()
	{
		var root = Obj("LevelSelect");
		// One button per configured level, named by that level, so "click Delivery 1" presses the
		// button that loads level Delivery 1.
		foreach (var level in MadLevel.activeConfiguration.levels)
		{
			// The name is read now and captured, so each button loads its own level.
			string name = level.name;
			Btn(name, root, () => MadLevel.LoadLevelByName(name));
		}
	}

	static void LevelScene()
	{
		var truck = Obj("truck", null, true, "Player");
		truck.AddComponent<Rigidbody>();
		var play = truck.AddComponent<Gameplay>();
		// Markers is inactive, so every marker placed under it is inactive in the hierarchy while
		// still keeping its position.
		var markers = Obj("Markers", null, false);
		play.truck = truck;
		play.Truck = truck.transform;
		play.truckcam = Obj("truckcam", truck);
		// A row lays entries out along x: truckcol[0] to truckcol[8] at x = 10 to 90 on z = 0,
		// startpark[1] at (20, 0, 400) and endpark[0] at (10, 0, 500).
		play.truckcol = Many("truckcol", 9, markers, 0);
		play.startpark = Many("startpark", 2, null, 400, "CarParking");
		play.endpark = Many("endpark", 2, null, 500, "EndParking");
		// Entries without a row all stay at the origin.
		play.animals = Many("animals", 14, null);
		play.formanimals = Many("formanimals", 14, null);
		play.caranimals = Many("caranimals", 14, truck);
		play.animcam = Many("animcam", 14, null);
		play.formanimcam = Many("formanimcam", 14, null);
		play.lastanim = Many("lastanim", 14, null);
		play.lastanimcam = Many("lastanimcam", 7, null);
		play.civilians = Many("civilians", 14, null);

		var spots = Add<Parkingpositions>("Parkingpositions");
		spots.startparkcol = Many("startparkcol", 4, markers, 100);
		spots.endparkcol = Many("endparkcol", 20, markers, 200);
		spots.personcol = Many("personcol", 20, markers, 300);
		// Built from the same objects as Gameplay's arrays, so both components see one set of
		// parkings and civilians.
		spots.startpark = play.startpark.Select(go => go.transform).ToArray();
		spots.endpark = play.endpark.Select(go => go.transform).ToArray();
		spots.persons = play.civilians.Select(go => go.transform).ToArray();

		var hud = Add<Popwindows>("Popwindows");
		var h = hud.gameObject;
		hud.Health = Add<Image>("Health", h);
		hud.Cash = Add<Image>("Cash", h);
		hud.cash = Add<Text>("cash", h);
		hud.pausebtn = Btn("pausebtn", h, hud.Pause);
		Btn("megaOfferClose", h, hud.megaOfferClose);
		hud.success = Obj("success", h);
		hud.TotalScore = Add<Text>("TotalScore", hud.success);
		Btn("next", hud.success, hud.next);
		Btn("back", hud.success, hud.back);
		Btn("Rate", hud.success, hud.Rate);
		hud.fail = Obj("fail", h);
		hud.failScore = Add<Text>("failScore", hud.fail);
		Btn("restart", hud.fail, hud.restart);
		Btn("menu", hud.fail, hud.menu);
		hud.pause = Obj("pause", h);
		Btn("resume", hud.pause, hud.resume);
		// restart and menu appear under both fail and pause with the same calls; Program's click
		// picks whichever is active.
		Btn("restart", hud.pause, hud.restart);
		Btn("menu", hud.pause, hud.menu);

		var inapp = Add<Inapp>("Inapp");
		inapp.tractor = Many("tractor", 2, truck);
		inapp.maps = Many("maps", 2, null);
		Obj("Enemy", null, true, "Enemy");
		var camera = Add<Camera>("MainCamera");
		camera.gameObject.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 100, 0);
		// A 500 by 500 ground for this scene; the Delivery scene uses 2000.
		Ground(500);
		var minimap = Add<bl_MiniMap>("MiniMap").gameObject;
		minimap.AddComponent<bl_MMExampleManager>();
		minimap.AddComponent<bl_CreateItemExample>();
		// The swarm test expects this speed to turn the centre by 30 degrees each second.
		Add<SwarmCenter>("SwarmCenter").speed = 30;
		var bot = Add<NavMeshAgent>("bot");
		bot.speed = 10;
		bot.gameObject.AddComponent<bl_RandomBot>();
	}

	// One vehicle per car of the car selection, named as that car, with its cargo named after it.
	static void DeliveryScene()
	{
		// Twelve inactive parkings tagged Parking on row z = 100 (Parkings[0] at x = 10,
		// Parkings[11] at x = 120), each a trigger holding one child named Item[Button](Clone).
		var parkings = Many("Parkings", 12, null, 100, "Parking", false);
		foreach (var parking in parkings)
		{
			parking.AddComponent<BoxCollider>().isTrigger = true;
			Obj("Item[Button](Clone)", parking);
		}
		// Civilians pair with parkings by index, on row z = 200, untagged and inactive.
		var civilians = Many("Civilians", 12, null, 200, null, false);
		var warning = Add<EnabledDisabled>("Warning").gameObject;
		warning.SetActive(false);
		var info = Add<Text>("ItemInfo", null);
		var pos = Obj("pos");
		pos.transform.position = new Vector3(0, 1, -5);
		var playerPos = Obj("PlayerPos");
		playerPos.transform.position = new Vector3(50, 0, -50);
		var target = Obj("target");
		target.transform.position = new Vector3(0, 1, 10);
		var cross = Obj("cross", null, false);
		// Two cars named car0 and car1, the same names as the shop's Cars entries, so the shop's
		// selection and ownership line up with these vehicles.
		var cars = new GameObject[2];
		for (int i = 0; i < cars.Length; i++)
		{
			cars[i] = Obj("car" + i);
			cars[i].AddComponent<Rigidbody>();
			cars[i].AddComponent<BoxCollider>();
			var controller = cars[i].AddComponent<GameController>();
			cars[i].AddComponent<isItemPurchased>();
			controller.Parkings = parkings;
			controller.Civilians = civilians;
			controller.Warning = warning;
			controller.ItemInfo = info;
			controller.pos = pos;
			controller.PlayerPos = playerPos.transform;
			// Both sounds and the trailer are child objects of the car.
			controller.audio = Add<AudioSource>("audio", cars[i]);
			controller.Wrongaudio = Add<AudioSource>("Wrongaudio", cars[i]);
			controller.trailer = Add<Rigidbody>("trailer", cars[i]);
			// The cargo is a child named after its car, so the path "car0/car0" reaches it, and it
			// is created after the car.
			var goods = Add<GoodsEnabled>(cars[i].name, cars[i]);
			goods.gameObject.AddComponent<BoxCollider>();
			goods.speed = 5;
			goods.target = target.transform;
			goods.Warning = warning;
			goods.ItemInfo = info;
			goods.cross = cross;
			// Each car carries exactly one goods object.
			controller.goods = new[] { goods.gameObject };
		}
		var inapp = Add<Inapp>("Inapp");
		// Inapp's tractor entries are the cars themselves here, while in the Level scene they are
		// two children of the truck.
		inapp.tractor = cars;
		inapp.maps = Many("maps", 2, null);
		Ground(2000);
	}

	static void Ground(float width)
	{
		// A box 1 unit thick centred at y = -0.5, so its top face lies at y = 0 and runs from
		// -width/2 to width/2 on x and z.
		var terrain = Add<BoxCollider>("Terrain");
		terrain.gameObject.tag = "Terrain";
		terrain.size = new Vector3(width, 1, width);
		terrain.transform.position = new Vector3(0, -0.5f, 0);
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		// New objects start active, so SetActive(true) changes nothing, and false switches the
		// object off only after its parent and tag are set.
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		// The new() constraint lets the stub's AddComponent construct T directly.
		return Obj(name, parent).AddComponent<T>();
	}

	static Button Btn(string name, GameObject parent, UnityAction call)
	{
		var button = Add<Button>(name, parent);
		button.onClick.AddListener(call);
		return button;
	}

	// Entries field[i]; with a row, entry i stands at x = 10 (i + 1) on that row z, so that each spot has its place.
	static GameObject[] Many(string field, int count, GameObject parent, float row = float.NaN, string tag = null, bool active = true)
	{
		var entries = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			entries[i] = Obj(field + "[" + i + "]", parent, active, tag);
			// NaN marks "no row"; such entries keep the default position.
			if (!float.IsNaN(row)) entries[i].transform.position = new Vector3(10 * (i + 1), 0, row);
		}
		return entries;
	}
}
