/*
 * Holds match state as statics (mode, wave numbers, counters, difficulty, live attacker and turret
 * lists) and draws the in-game controls. mode is "play", "edit" or "end". The Edit/Play button
 * toggles the first two and pauses time in edit. Other scripts set "end", after which a game-over
 * screen freezes time and any key loads the main menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class Game : MonoBehaviour
{
	public static string mode;
	
	public static int turretCounter;
	public static int enemyCounter;
	
	public static int currentWave = 0;
	/// <summary>
	/// Inspector value copied into static totalWaves at Start so other scripts can read it.
	/// </summary>
	public int _totalWaves;
	public static int totalWaves;
	public static bool isWaveActive = false;
	
	public static int difficulty;
	/// <summary>
	/// Base time scale that the speed buttons multiply.
	/// </summary>
	public float gameSpeed;
	
	public Texture2D gameOver;
	public Texture2D gameSpeedTexture;
	private bool isGameOver;
	
	public static GameObject LastMohikan;
	public static List<GameObject> Turrets = new List<GameObject>();
	public static List<GameObject> Mohikans = new List<GameObject>();
	
	private EnemySpawner _enemySpawner;
	string btnMenuName = "Edit";
	
	void Start()
	{
		totalWaves = _totalWaves;
		
		turretCounter = 0;
		enemyCounter = 0;
		
		mode = "play";
		
		Time.timeScale = gameSpeed;
		_enemySpawner = GetComponent<EnemySpawner>();
		
	}
	
void Update()
{	
	if(Input.GetKeyDown(KeyCode.Escape))
	{
		Application.Quit();
	}
	
	// isGameOver is set only in OnGUI's end branch.
	if(isGameOver && Input.anyKeyDown)
	{
		Application.LoadLevel("MainMenu");
	}
}
void OnGUI()
{
		
	if(mode != "end")
	{
			if(GUI.Button(new Rect(30, Screen.height-85, 85, 75), btnMenuName))
			{
				if(btnMenuName == "Edit")
				{
					mode = "edit";
					// timeScale 0 also stalls WaitForSeconds, pausing movement and spawn delays
					// while building.
					Time.timeScale = 0;
					btnMenuName = "Play";
					
				}
				else
				{
					mode = "play";
					btnMenuName = "Edit";
					Time.timeScale = gameSpeed;
				}
			}
		if(mode == "play")
		{
			GUI.Label(new Rect(Screen.width-1050, Screen.height-700, 150, 50), gameSpeedTexture);
			if(GUI.Button(new Rect(Screen.width-895 , Screen.height-703, 50, 40), "1X"))
			{
				Time.timeScale = gameSpeed;
			}
						if(GUI.Button(new Rect(Screen.width-840 , Screen.height-703, 50, 40), "2X"))
			{
				// With gameSpeed 1, "2X" gives 1.5 and "3X" gives 2.
				Time.timeScale = gameSpeed*1.5f;
			}	
						if(GUI.Button(new Rect(Screen.width-785 , Screen.height-703, 50, 40), "3X"))
			{
				Time.timeScale = gameSpeed*2;
			}	

		}
		
		// Needs currentWave of at least 1, which EnemySpawner.Awake sets.
		GUI.Box(new Rect(Screen.width/2-60, Screen.height-70, 100, 35), "Enemy :" + Mohikans.Count + "/" + _enemySpawner.waveEnemyCount[currentWave-1]);
	}
	else
	{
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height),gameOver);
		// Repeated every GUI pass while ended, overriding any speed button.
		Time.timeScale = 0;
		isGameOver = true;
	}
	GUI.Box(new Rect(Screen.width/2+60, Screen.height-70, 100, 35), "Wave :" + currentWave + "/" + totalWaves);
}
}
