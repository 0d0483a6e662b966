// The host's part: builds the scenes that the engine would load from scene files, with the
// objects, names, tags and prefabs the scripts expect. Art, sounds, styles and skins that a scene
// leaves empty get what the inspector would hold: blank placeholders named after their fields.
using System.Reflection;
using com.soomla.unity;
using com.soomla.unity.example;
using UnityEngine;

/// <summary>
/// Make creates a placed object; Prefab builds on it for the inactive templates that Body, Effect
/// and Backdrop specialise, and Level1 wires those templates into the scripts' fields.
/// </summary>
public static class Scenes
{
	public static void Build(string name)
	{
		// An unknown scene name builds nothing but still runs the placeholder pass over whatever
		// exists.
		if (name == "Level1") Level1();
		else if (name == "Splash") new GameObject("Splash").AddComponent<SplashScript>();
		else if (name == "Menu") new GameObject("Menu").AddComponent<MenuScript>();
		foreach (GameObject go in Engine.All())
			foreach (Component c in go.GetComponentsInChildren(typeof(MonoBehaviour))) FillPlaceholders(c);
	}

	static GameObject Make(string name, string tag = "Untagged", Vector3 position = default(Vector3))
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = position;
		return go;
	}

	static GameObject Prefab(string name, string tag = "Untagged")
	{
		GameObject go = Make(name, tag);
		// Deactivated so the object serves as a template that scripts copy, rather than as a live
		// object of the scene.
		go.SetActive(false);
		return go;
	}

	static T Trigger<T>(GameObject go) where T : Collider, new()
	{
		T c = go.AddComponent<T>();
		// Every collider made in this class is a trigger.
		c.isTrigger = true;
		return c;
	}

	/// <summary>
	/// Every thrown item shares this shape: an inactive template with a rigidbody, a renderer and a
	/// trigger sphere of the given radius; Level1 hands its Rigidbody to ThrowFoodScript.
	/// </summary>
	static GameObject Body(string name, string tag, float radius)
	{
		GameObject go = Prefab(name, tag);
		go.AddComponent<Rigidbody>();
		go.AddComponent<Renderer>();
		Trigger<SphereCollider>(go).radius = radius;
		return go;
	}

	/// <summary>
	/// Templates for short-lived effects: each carries DestroyScript and a sound source.
	/// </summary>
	static GameObject Effect(string name, string tag = "Untagged")
	{
		GameObject go = Prefab(name, tag);
		go.AddComponent<DestroyScript>();
		go.AddComponent<AudioSource>();
		return go;
	}

	static GameObject Backdrop(string name)
	{
		GameObject go = Prefab(name);
		go.AddComponent<exSprite>();
		go.AddComponent<BackGroundScript>();
		return go;
	}

	static void Level1()
	{
		GameObject camera = Make("Main Camera", "MainCamera", new Vector3(0, 0, -10));
		camera.AddComponent<Camera>().orthographicSize = 5;
		camera.AddComponent<AudioSource>();

		GameObject player = Make("Player", "Player", new Vector3(0, -3, 0));
		PlayerScript playerScript = player.AddComponent<PlayerScript>();
		player.AddComponent<exSprite>();
		exSpriteAnimation animation = player.AddComponent<exSpriteAnimation>();
		// Three clips, each of length 0.3.
		foreach (string clip in new[] { "catch_food", "chew_eat", "yuck" })
			animation.animations.Add(new exSpriteAnimClip { name = clip, length = 0.3f });
		player.AddComponent<AudioSource>();
		Trigger<SphereCollider>(player).radius = 1.2f;

		GameObject background = Make("Background", "Untagged", new Vector3(0, 0, 5));
		background.AddComponent<exSprite>();
		background.AddComponent<Renderer>();
		background.AddComponent<AudioSource>();
		Make("Main Light");
		Make("Player Light");
		Make("SoundHandler").AddComponent<AudioSource>();
		Make("MusicHandler").AddComponent<AudioSource>();
		GameObject floor = Make("Floor", "Floor", new Vector3(0, -5, 0));
		floor.AddComponent<FloorScript>();
		// The floor trigger is 60 wide and 10 deep at y -5, below the player at y -3.
		Trigger<BoxCollider>(floor).size = new Vector3(60, 1, 10);

		GameObject game = Make("Game");
		ThrowFoodScript throwFood = game.AddComponent<ThrowFoodScript>();
		PauseMenuScript menu = game.AddComponent<PauseMenuScript>();
		PauseMenuScript2 pause = game.AddComponent<PauseMenuScript2>();
		ResultScript result = game.AddComponent<ResultScript>();
		game.AddComponent<FBModules>();
		game.AddComponent<ParseScript>();
		game.AddComponent<AudioSource>();
		// All four GUI scripts share the 1280 by 768 reference size.
		throwFood.optimumx = menu.optimumx = pause.optimumx = result.optimumx = 1280;
		throwFood.optimumy = menu.optimumy = pause.optimumy = result.optimumy = 768;
		throwFood.playerScript = playerScript;
		// The main menu holds the in-game pause script, which in turn holds the player script.
		menu.PMS2 = pause;
		pause.PS = playerScript;

		GameObject gameOver = Prefab("GameOver");
		gameOver.AddComponent<GameOverScript>();
		// One game-over template serves both the player and the pause menu.
		playerScript.gameOverPrefab = pause.gameOverPrefab = gameOver.transform;

		GameObject pointText = Prefab("PointText");
		pointText.AddComponent<GUIText>();
		pointText.AddComponent<PointsScript>();
		pointText.AddComponent<DestroyScript>();
		pointText.AddComponent<AudioSource>();
		// The PointText template's GUIText, shared with every food below.
		playerScript.pointPrefab = throwFood.pointPrefab = pointText.GetComponent(typeof(GUIText)) as GUIText;
		GameObject multiplierText = Prefab("MultiplierText");
		multiplierText.AddComponent<GUIText>();
		multiplierText.AddComponent<MultiplierModeVisual>();
		GameObject splashLeft = Prefab("SplashLeft");
		splashLeft.AddComponent<SplashPrefabScript>();
		GameObject splashRight = Prefab("SplashRight");
		splashRight.AddComponent<SplashPrefabScript>();

		string[] foods = { "Pizza", "Donut", "Burger", "Sub" };
		Rigidbody[] foodBodies = new Rigidbody[foods.Length];
		for (int i = 0; i < foods.Length; i++)
		{
			GameObject food = Body(foods[i], "Food", 0.5f);
			FoodScript script = food.AddComponent<FoodScript>();
			// The type is the index: Pizza 0, Donut 1, Burger 2, Sub 3, matching the prefab slots
			// filled after the loop.
			script.food.type = i;
			script.pointPrefab = playerScript.pointPrefab;
			script.SplashPrefabL = splashLeft.transform;
			script.SplashPrefabR = splashRight.transform;
			script.MultiplierVisualPrefab = multiplierText.transform;
			script.gameOverPrefab = gameOver.transform;
			foodBodies[i] = food.rigidbody;
		}
		throwFood.pizzaPrefab = foodBodies[0];
		throwFood.donutPrefab = foodBodies[1];
		throwFood.burgerPrefab = foodBodies[2];
		throwFood.subPrefab = foodBodies[3];

		GameObject poison = Body("Poison", "PoisonFood", 0.5f);
		// Poison gets its own effect template; each Effect call makes a separate object.
		poison.AddComponent<PoisonFoodScript>().negativeFoodEffectPrefab = Effect("NegativeFoodEffect").transform;
		poison.AddComponent<AudioSource>();
		throwFood.poisonFoodPrefab = poison.rigidbody;

		GameObject icecream = Body("IceCream", "SpecialFood", 0.6f);
		FrenzyScript frenzy = icecream.AddComponent<FrenzyScript>();
		// Three named textures set here; being an array field, it is not touched by the
		// placeholder pass.
		frenzy.powerFoodTextures = new Texture[] { new Texture("slowIceCream"), new Texture("reverseIceCream"), new Texture("darkIceCream") };
		frenzy.slowModeBG = Backdrop("SlowModeBackground").transform;
		frenzy.starBurstPrefab = Effect("StarBurst").transform;
		throwFood.icecreamPrefab = icecream.rigidbody;

		GameObject magnetVisual = Prefab("MagnetVisual");
		magnetVisual.AddComponent<MagnetVisualsScript>();
		magnetVisual.AddComponent<AudioSource>();
		GameObject shieldVisual = Prefab("ShieldVisual");
		shieldVisual.AddComponent<ShieldVisualScript>();
		GameObject spaceVisual = Prefab("SpaceVisual");
		spaceVisual.AddComponent<SpaceVisualScript>();
		spaceVisual.AddComponent<AudioSource>();
		Transform spaceBackground = Backdrop("SpaceModeBackground").transform;
		Transform spaceEffect = Prefab("SpaceModeEffect", "SpaceModeEffect").transform;
		// Both coin rain templates share one tag.
		Transform leftRain = Prefab("LeftCoinRain", "CoinRainEffect").transform;
		Transform rightRain = Prefab("RightCoinRain", "CoinRainEffect").transform;
		string[] powers = { "Magnet", "Shield", "Space", "Multiplier", "CoinRain" };
		Rigidbody[] powerBodies = new Rigidbody[powers.Length];
		for (int i = 0; i < powers.Length; i++)
		{
			GameObject power = Body(powers[i], "PowerUp", 0.6f);
			PowerUps script = power.AddComponent<PowerUps>();
			// Power-ups are numbered from 1 in list order: Magnet 1, Shield 2, Space 3, Multiplier
			// 4, CoinRain 5; every power-up gets the same visual and effect templates.
			script.powerUp = new PowerUp(i + 1, 0, 0);
			script.magnetVisualsPrefab = magnetVisual.transform;
			script.shieldVisualPrefab = shieldVisual.transform;
			script.spaceVisualPrefab = spaceVisual.transform;
			script.spaceModeBG = spaceBackground;
			script.spaceModeEffect = spaceEffect;
			script.leftCoinRainEffect = leftRain;
			script.rightCoinRainEffect = rightRain;
			powerBodies[i] = power.rigidbody;
		}
		throwFood.magnetPrefab = powerBodies[0];
		throwFood.shieldPrefab = powerBodies[1];
		throwFood.spacePrefab = powerBodies[2];
		throwFood.multiplierPrefab = powerBodies[3];
		throwFood.coinRainPrefab = powerBodies[4];

		GameObject coin = Body("Coin", "Coin", 0.4f);
		coin.AddComponent<CoinScript>();
		throwFood.coinPrefab = coin.rigidbody;

		// The shop list follows HHAssets' pack order; for the coins pack this gives texture
		// "coins_500", title "500 Coins", price "0.99" and id "coins_500".
		VirtualCurrencyPack[] packs = new HHAssets().GetCurrencyPacks();
		menu.IAPs = new IAP[packs.Length];
		for (int i = 0; i < packs.Length; i++)
			menu.IAPs[i] = new IAP { texture = new Texture(packs[i].ItemId), title = packs[i].Name, price = packs[i].Price, IAP_ID = packs[i].ItemId };
	}

	/// <summary>What the inspector would hold for an empty art, sound, style or skin field.</summary>
	static void FillPlaceholders(Component c)
	{
		// Only scripts are filled.
		if (!(c is MonoBehaviour)) return;
		// Only public instance fields are looked at, inherited ones included; non-public fields
		// stay as they are.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// Fields already set, in Level1 or by the script itself, are kept.
			if (f.GetValue(c) != null) continue;
			// Exact type match only: a null Texture field named logo becomes a Texture named logo,
			// while Texture2D fields and arrays such as powerFoodTextures are left alone.
			if (f.FieldType == typeof(Texture)) f.SetValue(c, new Texture(f.Name));
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
			else if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle { name = f.Name });
			else if (f.FieldType == typeof(GUISkin)) f.SetValue(c, new GUISkin { name = f.Name });
		}
	}
}
