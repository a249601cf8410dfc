/*
 * Scene-level xUnit tests that drive the game through the Engine stub: they click objects, press
 * GUI buttons and keys, and advance time frame by frame or by seconds. They then check renderer
 * visibility, the GUI.drawn and Engine.sounds lists, TextMesh text and game statics. Game, Balance
 * and Engine keep static state that lives across tests, so every test calls Start first, and calls
 * it again before a second scenario.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Resets the statics the tests rely on, including a 500 starting balance. It runs one frame
	/// after loading so the scene's first update has happened before any assertion.
	/// </summary>
	static void Start(string scene)
	{
		Scenes.Register();
		Engine.quit = false;
		Game.difficulty = 1;
		Game.Mohikans.Clear();
		Balance.balance = 500;
		Engine.Load(scene);
		Engine.Frame();
	}

	/// <summary>
	/// Visibility is read from the renderer's enabled flag, so a hidden object still exists and can
	/// be found.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name).renderer.enabled; }
	static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

	/// <summary>
	/// Enters edit mode, selects the build plane and picks the SAM entry, in that order.
	/// </summary>
	static void BuildSam()
	{
		Engine.Button("Edit");
		Engine.Click("Plane");
		Engine.Click("txt_SamTurret");
	}

	[Fact]
	public void MenuDifficultyAndTutorialReachTheGame()
	{
		Start("MainMenu");
		Assert.True(Engine.Click("Play"));
		Assert.True(Engine.Click("Normal"));
		Assert.Equal("Tutorial", Engine.scene);
		Assert.True(Engine.Button("Next.."));
		Assert.True(Engine.Button("Next.."));
		Assert.True(Engine.Button("Play Game.."));
		Assert.Equal("Game", Engine.scene);
		// Start set difficulty to 1, so this shows that choosing Normal stored 2.
		Assert.Equal(2, Game.difficulty);
	}

	[Fact]
	public void PlayShowsTheDifficultiesAndQuitOrEscapeQuits()
	{
		Start("MainMenu");
		Engine.Click("Play");
		Assert.Contains("click", Engine.sounds);
		Assert.False(Shown("Play"));
		Assert.True(Shown("Easy") && Shown("Normal") && Shown("Hard"));
		Engine.Press(KeyCode.Escape);
		Assert.True(Engine.quit);
		Start("MainMenu");
		Engine.Click("Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TutorialSkipsFromTheFirstPagesOnly()
	{
		Start("Tutorial");
		Engine.Button("Next..");
		Engine.Button("Next..");
		Assert.Contains("tutorial_3", GUI.drawn);
		Assert.DoesNotContain("Skip..", GUI.drawn);
		Start("Tutorial");
		Engine.Button("Skip..");
		Assert.Equal("Game", Engine.scene);
	}

	[Fact]
	public void EditPausesAndTheSpeedButtonsScaleTime()
	{
		Start("Game");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("Enemy :0/3", GUI.drawn);
		Assert.Contains("Wave :1/3", GUI.drawn);
		Engine.Button("Edit");
		Assert.Equal(0, Time.timeScale);
		// In edit mode, with time stopped, the speed button is not offered, so Button returns
		// false.
		Assert.False(Engine.Button("2X"));
		Engine.Button("Play");
		Engine.Button("2X");
		// 2X scales time by 1.5 and 3X by 2, not by 2 and 3.
		Assert.Equal(1.5f, Time.timeScale);
		Engine.Button("3X");
		Assert.Equal(2, Time.timeScale);
		Engine.Press(KeyCode.Escape);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void WavesShowTheirTextThenSpawnAndTheNextStartsWhenNoneIsLeft()
	{
		Start("Game");
		// At 4.5 s the wave banner is up and nothing has spawned. By 5.5 s the banner is gone and
		// the first enemy is within 2 units of the spawn point. By 8 s all three have spawned.
		Engine.Run(4.5f);
		Assert.True(Shown("WaveText"));
		Assert.Empty(Game.Mohikans);
		Engine.Run(1);
		Assert.False(Shown("WaveText"));
		Assert.True(Vector3.Distance(GameObject.Find("SpawnPoint").transform.position, Game.Mohikans[0].transform.position) < 2);
		Engine.Run(2.5f);
		Assert.Equal(3, Game.Mohikans.Count);
		// Destroying and unlisting every enemy leaves none, which starts the next wave's banner
		// within a second.
		Game.Mohikans.ForEach(o => Object.Destroy(o));
		Game.Mohikans.Clear();
		Engine.Run(1);
		Assert.True(Shown("WaveText"));
	}

	[Fact]
	public void EnemiesWalkThePathAndHurtTheBase()
	{
		Start("Game");
		Engine.Run(6);
		GameObject enemy = Game.Mohikans[0];
		string[] names = Enumerable.Range(1, 8).Select(i => "Waypoint_" + i).Append("Waypoint_End").ToArray();
		// Each slot keeps the enemy's closest approach to one waypoint. The loop ends once the
		// enemy is destroyed at the base, and every waypoint must have been passed within 2 units.
		float[] nearest = names.Select(n => float.MaxValue).ToArray();
		while (enemy != null)
		{
			for (int i = 0; i < names.Length; i++)
				nearest[i] = System.Math.Min(nearest[i], Vector3.Distance(enemy.transform.position, GameObject.Find(names[i]).transform.position));
			Engine.Frame();
		}
		Assert.All(nearest, d => Assert.True(d < 2));
		Assert.Contains("health_fg:152", GUI.drawn);
		Assert.Contains("explosion", Engine.sounds);
		GameObject explosion = GameObject.Find("Explosion(Clone)");
		Assert.NotNull(explosion);
		// The explosion object removes itself within 3.1 s.
		Engine.Run(3.1f);
		Assert.True(explosion == null);
	}

	[Fact]
	public void ATurretShootsEnemiesAndTheLastKillAdvancesTheWave()
	{
		Start("Game");
		BuildSam();
		Engine.Button("Play");
		while (!Engine.sounds.Contains("sam_shot"))
			Engine.Frame();
		// The first bullet the turret fires is checked to have a scale of 2.
		Assert.Equal(2, GameObject.Find("Bullet_1").transform.localScale.x);
		while (Game.currentWave == 1)
			Engine.Frame();
		// One more frame lets the cash text catch up. The SAM cost 300, leaving 200, so the
		// finished wave paid 400.
		Engine.Frame();
		Assert.Equal("CASH : 600$", Text("Cash"));
		Start("Game");
		Engine.Run(5.5f);
		Hit(Game.Mohikans[0], 50);
		Assert.Equal(1, Game.currentWave);
		Engine.Run(2);
		Hit(Game.Mohikans[0], 50);
		Hit(Game.Mohikans[0], 10);
		// A 10-strength hit does not end the wave. Only the later 50-strength hit on the third
		// enemy moves the wave to 2.
		Assert.Equal(1, Game.currentWave);
		Hit(Game.Mohikans[0], 50);
		Assert.Equal(2, Game.currentWave);
	}

	/// <summary>
	/// Builds a bare bullet with a collider at the enemy's position. The frame lets the hit be
	/// handled before the caller asserts.
	/// </summary>
	static void Hit(GameObject enemy, float strength)
	{
		GameObject bullet = new GameObject("Bullet");
		bullet.AddComponent<Bullet>().thisTurretSTR = strength;
		bullet.AddComponent<Collider>();
		bullet.transform.position = enemy.transform.position;
		Engine.Frame();
	}

	[Fact]
	public void GameEndsOnTheLastWaveOrAnEmptyBaseAndAnyKeyGoesBack()
	{
		Start("Game");
		// Jumping to the last wave and running 60 s must end the game and freeze time. Then any
		// key, Space here, returns to the menu.
		Game.currentWave = 3;
		Engine.Run(60);
		Assert.Equal("end", Game.mode);
		Assert.Contains("game_over", GUI.drawn);
		Assert.Equal(0, Time.timeScale);
		Engine.Press(KeyCode.Space);
		Assert.Equal("MainMenu", Engine.scene);
		Start("Game");
		GameObject.Find("Radio Tower").GetComponent<MainBase>().GetDamage(100);
		Engine.Frame();
		Assert.Contains("game_over", GUI.drawn);
	}

	[Fact]
	public void BuildingTakesThePriceOrShowsNotEnoughMoney()
	{
		Start("Game");
		BuildSam();
		// The clone name carries a build index. After a sell, the rebuild is Turret_1, so indexes
		// are not reused.
		Assert.NotNull(GameObject.Find("Turret_0(Clone)"));
		Assert.Equal("CASH : 200$", Text("Cash"));
		Assert.False(Shown("txt_SamTurret"));
		Engine.Click("Plane");
		Engine.Button("Play");
		// Clicking an occupied plane does not offer the other turret type.
		Assert.False(Shown("txt_AutoTurret"));
		Start("Game");
		// 100 is below the 300 SAM price, so nothing is built.
		Balance.balance = 100;
		BuildSam();
		Assert.Null(GameObject.Find("Turret_0(Clone)"));
		Assert.True(Shown("NoMoney"));
		Engine.Press(KeyCode.Space);
		Assert.False(Shown("NoMoney"));
	}

	[Fact]
	public void UpgradesStopAtLevelThreeAndASoldPlaneIsBuiltAgain()
	{
		Start("Game");
		Balance.balance = 1000;
		BuildSam();
		Engine.Click("SamTurret_Body");
		for (int i = 0; i < 3; i++)
			Engine.Click("txt_Upgrade");
		Assert.Equal("LEVEL 3/3", Text("txt_Level"));
		// Level 3 is the cap, and at that level the turret strength is 400. A further click hides
		// the upgrade option.
		Assert.Equal(400, GameObject.Find("Turret_0(Clone)").GetComponent<TurretAI>().turretSTR);
		Engine.Click("txt_Upgrade");
		Assert.False(Shown("txt_Upgrade"));
		Engine.Click("txt_Sell");
		Assert.Equal("CASH : 450$", Text("Cash"));
		Assert.Null(GameObject.Find("Turret_0(Clone)"));
		Engine.Click("Plane");
		Engine.Click("txt_SamTurret");
		Assert.NotNull(GameObject.Find("Turret_1(Clone)"));
	}

	[Fact]
	public void MedicKitHealsForCashOrShowsNotEnoughMoney()
	{
		Start("Game");
		MainBase mainBase = GameObject.Find("Radio Tower").GetComponent<MainBase>();
		mainBase.Health = 50;
		Balance.balance = 600;
		Engine.Button("medic_kit");
		// One kit adds 25 health for 500 cash (600 to 100). The second try, with only 100, changes
		// nothing and shows NoMoney.
		Assert.Equal(75, mainBase.Health);
		Assert.Equal("CASH : 100$", Text("Cash"));
		Engine.Button("medic_kit");
		Assert.Equal(75, mainBase.Health);
		Assert.True(Shown("NoMoney"));
	}

	[Fact]
	public void ClockShowsTheTime()
	{
		Start("Game");
		// Only the hours:minutes:seconds shape is checked, never the actual time.
		Assert.Matches(@"^TIME : \d+:\d+:\d+$", Text("Clock"));
	}
}
