// The host example's scenes, built in code where the engine would read its scene files. Names,
// positions and placeholder art and sound are the example's own; art and sound are blank placeholders.
using System;
using UnityEngine;

public static class Scenes
{
	// Touch areas in Input's coordinates, origin at the bottom left of the 1024x768 screen.
	public static readonly Rect fireArea = new Rect(880f, 40f, 120f, 120f);
	public static readonly Rect reloadArea = new Rect(20f, 40f, 120f, 120f);
	public static readonly Rect noLookArea = new Rect(0f, 600f, 1024f, 168f);

	public static void Register()
	{
		Engine.scenes["startUpScene"] = () => Add<StartUpSoundController_Script>(Make("startUpSoundController"));
		Engine.scenes["mainMenuScene"] = () => Add<MainMenuController_Script>(Make("mainMenu"));
		Engine.scenes["levelModeScene"] = () => Add<LevelModeController_Script>(Make("levelMode"));
		Engine.scenes["levelsScene"] = () =>
		{
			LevelController_Script levels = Add<LevelController_Script>(Make("levels"));
			levels.rectArray = new Vector2[10];
			for (int i = 0; i < 10; i++)
				levels.rectArray[i] = new Vector2(170f + i % 5 * 150f, 250f + i / 5 * 150f);
		};
		Engine.scenes["loadingScene"] = () => Add<LoadingScript>(Make("loading"));
		Engine.scenes["gameOverScene"] = () => Add<GameOverController_Script>(Make("gameOver"));
		Engine.scenes["settingsScene"] = () => Add<settingSoundVolumeController_Script>(Make("settings"));
		Engine.scenes["scrollTestScene"] = () => Add<Level>(Make("scrollTest"));
		for (int n = 1; n <= 3; n++)
		{
			Engine.scenes["gamePlayEliminationScene0" + n] = Elimination;
			Engine.scenes["gamePlaySShooterScene0" + n] = SharpShooter;
		}
	}

	/// <summary>
	/// Adds the script and gives each empty texture or sound field a blank placeholder named after it.
	/// </summary>
	static T Add<T>(GameObject go) where T : Component
	{
		T script = go.AddComponent<T>();
		foreach (var f in typeof(T).GetFields())
			if (f.GetValue(script) == null && (f.FieldType == typeof(Texture) || f.FieldType == typeof(AudioClip)))
			{
				UnityEngine.Object art = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
				art.name = f.Name;
				f.SetValue(script, art);
			}
		return script;
	}

	static GameObject Make(string name, Vector3 position = default, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	static GameObject Solid(string name, string tag, Vector3 position, float radius, Transform parent = null)
	{
		GameObject go = Make(name, position, parent);
		go.tag = tag;
		go.AddComponent<Collider>().radius = radius;
		return go;
	}

	static GUITexture Area(string name, Rect rect)
	{
		GUITexture area = Make(name).AddComponent<GUITexture>();
		area.pixelInset = rect;
		return area;
	}

	static Texture2D[] Textures(string name) => new[] { new Texture2D { name = name }, new Texture2D { name = name + "Pressed" } };

	static GameObject Effect(string name, float timeOut)
	{
		GameObject effect = Engine.Prefab(name);
		effect.AddComponent<TimedObjectDestructor>().timeOut = timeOut;
		return effect;
	}

	/// <summary>
	/// On the ground, yaw degrees right of straight ahead.
	/// </summary>
	static Vector3 Spot(float yaw, float distance)
	{
		double r = yaw * Math.PI / 180.0;
		return new Vector3(distance * (float)Math.Sin(r), 0f, distance * (float)Math.Cos(r));
	}

	/// <summary>
	/// Five enemies, 20 degrees apart from 40 left to 40 right; each row stands 3 further back than the
	/// one before, from 15 ahead. The head is 1.2 above the body.
	/// </summary>
	static GameObject Pack(GameObject pack, int row)
	{
		for (int i = 0; i < 5; i++)
		{
			Vector3 at = Spot(20f * (i - 2), 15f + 3f * row);
			GameObject enemy = Make("enemy", at, pack.transform);
			Solid("enemyBody", "enemy_bodyCollider", at, 0.8f, enemy.transform).AddComponent<EnemyController_Script>();
			Solid("enemyHead", "enemy_headColldier", at + new Vector3(0f, 1.2f, 0f), 0.4f, enemy.transform).AddComponent<EnemyController_Script>();
		}
		return pack;
	}

	/// <summary>
	/// The camera at the origin looking ahead, the gun, the player's body, the pause menu, three
	/// surfaces (metal 60 degrees right, glass 60 left, the ground 5 below) and the two kits behind.
	/// </summary>
	static void Player()
	{
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		TouchLook look = camera.AddComponent<TouchLook>();
		look.disable_Touchlook_Rect = Area("noLookArea", noLookArea);
		look.disableFireButton_Rect = Area("fireArea", fireArea);
		look.disableReloadButton_Rect = Area("reloadArea", reloadArea);

		GameObject gun = Make("gun", new Vector3(0.3f, -0.3f, 0.5f), camera.transform);
		gun.AddComponent<Animation>();
		PlayerController_Script player = Add<PlayerController_Script>(gun);
		player.fireBtnTexture_Normal = Area("fireButton", fireArea);
		player.fireBtnTextures = Textures("fireButton");
		player.reloadBtnTexture_Normal = Area("reloadButton", reloadArea);
		player.reloadBtnTextures = Textures("reloadButton");
		player.gun_Magzine = Make("gunMagazine", gun.transform.position, gun.transform);
		player.magzine_Holder = Make("magazineHolder", gun.transform.position, gun.transform);
		player.magzine_Holder.SetActive(false);
		player.muzzleSpot = Make("muzzleSpot", gun.transform.position + new Vector3(0f, 0f, 0.6f), gun.transform);
		player.playerPointer = Make("playerPointer");
		player.metalPrefab = Effect("metalHit", 2f);
		player.groundPrefab = Effect("groundHit", 2f);
		player.glassPrefab = Effect("glassHit", 2f);
		player.enemyPrefab = Effect("enemyHit", 1f);
		player.muzzleFlashPrefab = Effect("muzzleFlash", 0.1f);

		Add<ResetPlayerStates_Script>(Make("playerBody"));
		Add<PauseController_Script>(Make("pauseController"));
		Solid("metalDoor", "Metal", Spot(60f, 10f), 2f);
		Solid("window", "Glass", Spot(-60f, 10f), 2f);
		Solid("ground", "Ground", new Vector3(0f, -1005f, 0f), 1000f);
		Solid("healthKit", "healthKit", new Vector3(-3f, 0f, -5f), 0.5f);
		Solid("bulletsKit", "bulletsKit", new Vector3(3f, 0f, -5f), 0.5f);
	}

	/// <summary>
	/// Five enemies at the start and ten packs of five behind them, switched off.
	/// </summary>
	static void Elimination()
	{
		Player();
		GamePlayController_Script game = Add<GamePlayController_Script>(Make("gamePlayController"));
		game.centerCollider = Make("centerCollider", Spot(0f, 50f));
		Pack(Make("enemies"), 0);
		for (int n = 2; n <= 11; n++)
		{
			GameObject pack = Pack(Make("enemyPack" + n.ToString("00")), n - 1);
			pack.SetActive(false);
			typeof(GamePlayController_Script).GetField(pack.name).SetValue(game, pack);
		}
	}

	/// <summary>
	/// A first wave of five, and a pack prefab of five that stands where the first wave stood.
	/// </summary>
	static void SharpShooter()
	{
		Player();
		GamePlaySSController_Script game = Add<GamePlaySSController_Script>(Make("gamePlaySSController"));
		game.centerCollider = Make("centerCollider", Spot(0f, 50f));
		game.enemyPackLocation = Make("enemyPackLocation");
		game.enemyPackToLoad = Pack(Engine.Prefab("enemyPack"), 0);
		Pack(Make("enemies"), 0);
	}
}
