/*
 * Drives waves with a coroutine state machine. Initialize shows the wave text for five seconds,
 * and Setup passes straight to spawning. SpawnEnemy creates the wave's attackers one per
 * spawnDelay, and Idle waits until all are gone before looping back. AttackerBehaviour advances
 * the wave number.
 */
using UnityEngine;
using System.Collections;

public class EnemySpawner : MonoBehaviour 
{
	
	public enum State
	{
		Idle,
		Initialize,
		Setup,
		SpawnEnemy
	}
	
	public GameObject[] enemyPrefab;							
	public GameObject spawnPoint;						
	public State state;								
	public float spawnDelay;
	/// <summary>
	/// Indexed by currentWave-1, so it needs one entry per wave.
	/// </summary>
	public int[] waveEnemyCount = new int[Game.totalWaves];
	
	public Renderer guiWaveText;
	
	void Awake()
	{
		state = State.Initialize;
		Game.currentWave = 1;
	}
	
	IEnumerator Start()
	{
		while(true)
		{
			switch(state)
			{
				case State.Initialize:
				
					guiWaveText.renderer.enabled = true;
					yield return new WaitForSeconds(5);
					guiWaveText.renderer.enabled = false;
					
					Initialize();
				break;
				
				case State.Setup:					
					Setup();
				break;
				
				case State.SpawnEnemy:					
					int count = waveEnemyCount[Game.currentWave-1];
					for(int i=0; i<count; i++)
					{						
						SpawnEnemy();						
						// True only after the last spawn, so attackers can't end a wave still
						// spawning. E.g. count 3: false, false, true.
						Game.isWaveActive = i == count-1;
						yield return new WaitForSeconds(spawnDelay);						
					}						
				break;	
				
				case State.Idle:					
					Idle();					
				break;
			}
			
			// Yields once per pass so Idle is checked each frame instead of spinning.
			yield return null;
		}
	}
	
	void Initialize()
	{
		state = State.Setup;
	}
	
	void Setup()
	{
		state = State.SpawnEnemy;
	}
	void SpawnEnemy()
	{		
			GameObject a = Instantiate(enemyPrefab[Random.Range(0, enemyPrefab.Length)],
								spawnPoint.transform.position, 
								Quaternion.identity) as GameObject;	
			
			a.name = "Attacker_" + Game.enemyCounter;
			
			a.tag = "Attacker";
			a.GetComponent<FollowWaypoint>().enabled = true;
			Game.LastMohikan = a;
			Game.Mohikans.Add(a);
			Game.enemyCounter++;
			
			// Although this sets Idle, the for loop keeps spawning; Idle runs only after the whole
			// wave is out.
			state = State.Idle;
			
	}
	void Idle()
	{
		if(Game.Mohikans.Count == 0 && Game.mode != "end")
			state = State.Initialize;
	}
	
}
