// The host's part: builds the three scenes with the values that Unity's inspector and scene files held.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Local position given to every text object, so a text with a parent sits at this offset from
	/// that parent rather than at this world point.
	/// </summary>
	static Vector3 hud = new Vector3(0, 20, 0);

	public static void Register()
	{
		// Engine.Load runs the builder stored under the exact name it is given.
		Engine.scenes["MainMenu"] = MainMenuScene;
		Engine.scenes["Tutorial"] = TutorialScene;
		Engine.scenes["Game"] = GameScene;
	}

	static void MainMenuScene()
	{
		AudioSource click = Sound("Audio", "click");
		// The three difficulty texts start hidden, and both the Play and Quit entries get the same
		// array of their renderers.
		Renderer[] levels = { Level("Easy", click), Level("Normal", click), Level("Hard", click) };
		foreach (string name in new[] { "Play", "Quit" })
		{
			// Shown texts also get an enabled collider, so these can be clicked by the names Play
			// and Quit from the start.
			MainMenu menu = Text(name, name.ToUpper(), true).AddComponent<MainMenu>();
			menu.isQuit = name == "Quit";
			menu.Difficulty = levels;
			menu.clickSound = click;
		}
	}

	static Renderer Level(string name, AudioSource click)
	{
		GameObject text = Text(name, name.ToUpper(), false);
		SetDifficulty level = text.AddComponent<SetDifficulty>();
		level.Easy = name == "Easy";
		level.Normal = name == "Normal";
		level.Hard = name == "Hard";
		level.clickSound = click;
		return text.renderer;
	}

	static void TutorialScene()
	{
		Tutorial tutorial = new GameObject("Tutorial").AddComponent<Tutorial>();
		tutorial.tutorial_1 = Art("tutorial_1");
		tutorial.tutorial_2 = Art("tutorial_2");
		tutorial.tutorial_3 = Art("tutorial_3");
	}

	static void GameScene()
	{
		// Ten points zigzag along x from 0 to 40: index 0 is the spawn point, 1 to 8 become
		// Waypoint_1 to Waypoint_8, and 9 is the end, where the tower also stands.
		Vector3[] path = { new Vector3(0, 0, 0), new Vector3(0, 0, 10), new Vector3(10, 0, 10), new Vector3(10, 0, 0), new Vector3(20, 0, 0),
			new Vector3(20, 0, 10), new Vector3(30, 0, 10), new Vector3(30, 0, 0), new Vector3(40, 0, 0), new Vector3(40, 0, 10) };
		GameObject spawnPoint = Obj("SpawnPoint", path[0]);
		for (int i = 1; i < 9; i++)
			Obj("Waypoint_" + i, path[i]);
		Obj("Waypoint_End", path[9]);

		GameObject tower = Obj("Radio Tower", path[9]);
		tower.AddComponent<Renderer>();
		tower.AddComponent<Collider>().radius = 1;
		MainBase mainBase = tower.AddComponent<MainBase>();
		mainBase.energyBar = new GUIStyle();
		mainBase.bgImage = Art("health_bg");
		mainBase.fgImage = Art("health_fg");
		mainBase.MedicKitTexture = Art("medic_kit");

		GameObject bullet = Obj("Bullet", new Vector3());
		bullet.AddComponent<Bullet>();
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<Collider>().radius = 0.3f;
		bullet.AddComponent<Renderer>();
		GameObject plane = Obj("Plane", new Vector3(15, 0, 5));
		plane.AddComponent<Renderer>();
		plane.AddComponent<Collider>();
		SelectTurret select = plane.AddComponent<SelectTurret>();
		// Example: the SAM option costs 300 and gives its turret strength 50, fire rate 0.5 and
		// type 1, while the AUTO option costs 200 with 15, 1.5 and 0.
		select.txtSam = Build(plane, "txt_SamTurret", "SAM 300$", 300, Turret("SamTurret", bullet, 50, 0.5f, 1));
		select.txtAuto = Build(plane, "txt_AutoTurret", "AUTO 200$", 200, Turret("AutoTurret", bullet, 15, 1.5f, 0));
		// Takes the bullet out of the live objects after both turrets hold a reference, leaving a
		// template that is neither updated, collided nor printed.
		Engine.Prefab(bullet);

		GameObject noMoney = Text("NoMoney", "NOT ENOUGH MONEY", false);
		Text("Cash", "", true).AddComponent<Balance>().guiNotEnoughMoneyText = noMoney.renderer;
		Text("Clock", "", true).AddComponent<TimeNow>();
		Sound("AudioController", "click").gameObject.AddComponent<AudioController>();
		Sound("DestroyEffectAudioController", "explosion").gameObject.AddComponent<DestroyEffectAudioController>();
		ShootSoundController shots = new GameObject("ShootSoundController").AddComponent<ShootSoundController>();
		shots.ShootSoundSam = Sound("ShootSoundSam", "sam_shot").gameObject;
		shots.ShotSoundAuto = Sound("ShootSoundAuto", "auto_shot").gameObject;

		GameObject game = new GameObject("Game");
		Game rules = game.AddComponent<Game>();
		// Three waves, matching the three counts given to waveEnemyCount below.
		rules._totalWaves = 3;
		rules.gameSpeed = 1;
		rules.gameOver = Art("game_over");
		rules.gameSpeedTexture = Art("game_speed");
		EnemySpawner spawner = game.AddComponent<EnemySpawner>();
		spawner.enemyPrefab = new[] { Enemy() };
		spawner.spawnPoint = spawnPoint;
		spawner.spawnDelay = 1;
		spawner.waveEnemyCount = new[] { 3, 4, 5 };
		spawner.guiWaveText = Text("WaveText", "NEXT WAVE!", false).renderer;
	}

	static GameObject Enemy()
	{
		GameObject explosion = Obj("Explosion", new Vector3());
		explosion.AddComponent<Renderer>();
		explosion.AddComponent<DestroyEffectParticlesRemovalScript>();
		GameObject enemy = Obj("Attacker", new Vector3());
		enemy.AddComponent<AttackerBehaviour>();
		// Disabled in the template, and enabled is a public field that clones copy; the engine
		// starts and updates only enabled behaviours, so this stays idle on each clone until
		// something enables it.
		enemy.AddComponent<FollowWaypoint>().enabled = false;
		// The explosion becomes a template here, before the enemy that refers to it does.
		enemy.AddComponent<DestroyEffect>().explosionEffect = Engine.Prefab(explosion);
		enemy.AddComponent<Collider>().radius = 1;
		enemy.AddComponent<Renderer>();
		return Engine.Prefab(enemy);
	}

	static Renderer Build(GameObject plane, string name, string label, int price, GameObject turret)
	{
		// Parented to the plane, so the label sits at the plane's position plus the text offset,
		// (15,20,5) with these values.
		GameObject text = Text(name, label, true, plane);
		CreateTurret create = text.AddComponent<CreateTurret>();
		create.turretPrice = price;
		create.turretModel = turret;
		return text.renderer;
	}

	static GameObject Turret(string name, GameObject bullet, float strength, float fireRate, int type)
	{
		GameObject turret = Obj(name, new Vector3());
		turret.AddComponent<Renderer>();
		// The root's radius 7 collider; colliders under one root never touch in the engine's
		// check, so this turret's body and texts never trigger it.
		turret.AddComponent<Collider>().radius = 7;
		TurretAI ai = turret.AddComponent<TurretAI>();
		ai.gun = Obj("Gun", new Vector3(), turret).transform;
		// Two muzzles 0.3 to either side of the gun and 0.5 ahead of it, both turned toward the
		// gun's -x axis; ToArray creates them at once.
		ai.muzzles = new[] { 0.3f, -0.3f }.Select(x => Obj("Muzzle", new Vector3(x, 0, 0.5f), ai.gun.gameObject).transform).ToArray();
		foreach (Transform muzzle in ai.muzzles)
			muzzle.localRotation = Quaternion.LookRotation(new Vector3(-1, 0, 0));
		ai.bullet = bullet;
		ai.speed = 50;
		ai.rotateSpeed = 10;
		ai.fireRate = fireRate;
		ai.giventurretSTR = strength;
		ai.typeOfTurret = type;
		GameObject body = Obj(name + "_Body", new Vector3(), turret);
		body.AddComponent<Collider>();
		TowerUpdate update = body.AddComponent<TowerUpdate>();
		// All three texts hang under the turret and start shown; the upgrade and sell options
		// differ only in isUpgrade.
		GameObject level = Text("txt_Level", "LEVEL 0/3", true, turret);
		update.txtlevel = level.renderer;
		update.txtupgrade = Option(turret, "txt_Upgrade", "UPGRADE 125$", true, level);
		update.txtsell = Option(turret, "txt_Sell", "SELL 125$", false, level);
		// Turns the whole turret tree, texts included, into a template kept out of the live
		// objects.
		return Engine.Prefab(turret);
	}

	static Renderer Option(GameObject turret, string name, string label, bool isUpgrade, GameObject level)
	{
		UpgradeSellScript option = Text(name, label, true, turret).AddComponent<UpgradeSellScript>();
		option.isUpgrade = isUpgrade;
		option.turretPrefab = turret;
		option.txtLevel = level;
		return option.renderer;
	}

	static GameObject Obj(string name, Vector3 position, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		// A null parent leaves the object at the root; otherwise the position below is relative to
		// the parent.
		go.transform.parent = parent?.transform;
		go.transform.localPosition = position;
		return go;
	}

	static GameObject Text(string name, string text, bool shown, GameObject parent = null)
	{
		GameObject go = Obj(name, hud, parent);
		go.AddComponent<TextMesh>().text = text;
		// shown drives both the renderer and the collider, so a hidden text is neither printed nor
		// clickable by name.
		go.AddComponent<Renderer>().enabled = shown;
		go.AddComponent<Collider>().enabled = shown;
		return go;
	}

	static AudioSource Sound(string name, string clip)
	{
		AudioSource source = new GameObject(name).AddComponent<AudioSource>();
		// The clip has only a name, which is what goes into Engine.sounds when it is played.
		source.clip = new AudioClip { name = clip };
		return source;
	}

	static Texture2D Art(string name)
	{
		return new Texture2D { name = name };
	}
}
