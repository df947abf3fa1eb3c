// The host's part: levels 0, 1 and 2 as Unity's scenes would hold them, built on the stand-in engine,
// with the values that the inspector would hold.
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// Order matters: Selection gives Cars[0] to Cars[3] to the menu's four fields in this order;
	/// Race builds one car per entry.
	/// </summary>
	public static readonly string[] Cars = { "FerrariEnzo", "Murcilago", "RoadStream", "RoadRunner" };

	public static void Register()
	{
		// Must run before Host.Load, which looks the level up in the builder table filled here.
		Host.Register(0, MainMenu);
		Host.Register(1, Selection);
		Host.Register(2, Race);
	}

	static void MainMenu()
	{
		GUITexture background = new GameObject("Background").AddComponent<GUITexture>();
		new GameObject("MainMenu").AddComponent<MainMenuScript>().BackgroundTexture = background;
	}

	static void Selection()
	{
		SelectionMenuScript menu = new GameObject("SelectionMenu").AddComponent<SelectionMenuScript>();
		menu.FerrariEnzo = new GameObject(Cars[0]);
		menu.Murcilago = new GameObject(Cars[1]);
		menu.RoadStream = new GameObject(Cars[2]);
		menu.RoadRunner = new GameObject(Cars[3]);
	}

	static void Race()
	{
		// Built while Host.Live is false, so SetActive(false) wakes nothing and the later Wake
		// skips it; all four cars share this object.
		GameObject lifeGuard = new GameObject("LifeGuard");
		lifeGuard.AddComponent<Renderer>();
		lifeGuard.AddComponent<SM_TransRimShaderFader>();
		lifeGuard.SetActive(false);
		// Car reads traffic[0] to traffic[5] into its six model fields in this same order.
		Transform[] traffic = { Template<Car1AIScript>("Car1"), Template<Car1oppAIScript>("Car1opp"), Template<Car2AIScript>("Car2"),
			Template<Car2oppAIScript>("Car2opp"), Template<TruckAIScript>("Truck"), Template<TruckoppAIScript>("Truckopp") };
		foreach (string name in Cars)
			Car(name, lifeGuard, traffic);
		Child(Child(Place("TrackDesert", 0), "Colliders"), "RoadCollider");
		Place("TrackSnow", 1278);
		Place("TrackGrass", -1278);
		Place("CoinPyramid", 150).AddComponent<CoinCollisionDetection>();
		Place("Pyramid", 150);
		// Place puts x at -72.72135; this then moves the nitro to -57.45959, 15.26176 to the side.
		Place("Nitro", 250).AddComponent<NitroBoost>().transform.position = new Vector3(-57.45959f, 0.2726088f, 250);
		new GameObject("Camera").AddComponent<CameraSmoothFollow>();
		new GameObject("GameGUI").AddComponent<GameGUI>();
	}

	/// <summary>Each car sits in the coin lane nearest the traffic: the first coins lie ahead in it, the first nitro one lane over.</summary>
	static void Car(string name, GameObject lifeGuard, Transform[] traffic)
	{
		GameObject car = Place(name, 0);
		// Host.Move divides summed torque/radius by this mass: two wheels at torque 7 and radius
		// 0.35 give 14/0.35/20 = 2 units/s², about 0.033 per frame.
		car.AddComponent<Rigidbody>().mass = 20;
		car.AddComponent<AudioSource>().clip = new AudioClip { name = "engine" };
		PlayerCar_Script script = car.AddComponent<PlayerCar_Script>();
		script.FrontRightWheel = Child(car, "FrontRightWheel").AddComponent<WheelCollider>();
		script.FrontLeftWheel = Child(car, "FrontLeftWheel").AddComponent<WheelCollider>();
		script.FrontRightWheel.radius = script.FrontLeftWheel.radius = 0.35f;
		script.GearRatio = new[] { 3f, 2.2f, 1.7f, 1.4f, 1.2f };
		script.au_bikeSound = car.audio.clip;
		script.au_crashSound = new AudioClip { name = "crash" };
		script.LifeGuard = lifeGuard;
		script.Car1Model = traffic[0];
		script.Car1oppModel = traffic[1];
		script.Car2Model = traffic[2];
		script.Car2oppModel = traffic[3];
		script.TruckModel = traffic[4];
		script.TruckoppModel = traffic[5];
		Child(car, "NosBoost");
		// Host.Hit looks up the hit child by name, Collider1 by default, and takes its Collider,
		// so both colliders need one.
		Child(car, "Collider1").AddComponent<Collider>();
		Child(car, "Collider2").AddComponent<Collider>();
	}

	/// <summary>
	/// Inactive, so its script neither wakes nor gets frame calls; Instantiate copies stay inactive
	/// too, as Clone copies activeSelf.
	/// </summary>
	static Transform Template<T>(string name) where T : Car1AIScript, new()
	{
		GameObject vehicle = new GameObject(name);
		vehicle.AddComponent<T>();
		vehicle.SetActive(false);
		return vehicle.transform;
	}

	static GameObject Place(string name, float z)
	{
		GameObject placed = new GameObject(name);
		placed.transform.position = new Vector3(-72.72135f, 0.2726088f, z);
		return placed;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		// A new object sits at the origin, so after parenting its position equals the parent's:
		// local offset zero.
		child.transform.parent = parent.transform;
		return child;
	}
}
