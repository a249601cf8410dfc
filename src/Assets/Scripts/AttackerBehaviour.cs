/*
 * Runs one attacker: it rolls a strength at start, takes bullet damage, and when it reaches the
 * radio tower it damages the base and removes itself. When the last attacker of a fully spawned
 * wave dies, it advances the wave or ends the game. Every removal goes through Die, which plays
 * the explosion and drops the attacker from Game.Mohikans, the list the spawner and HUD read.
 */
using UnityEngine;

public class AttackerBehaviour : MonoBehaviour
{
	public float Health = 100;
	/// <summary>
	/// Static, so every attacker shares the value rolled by the latest Start; e.g. difficulty 2
	/// gives 5 to 9.
	/// </summary>
	public static int attackerSTR;
	
	
	private GameObject whoShotMe;
	private float whoShotMeStrenght;
	
	
	void Start()
	{
		attackerSTR = Random.Range(5,Game.difficulty*5);
	}
    void OnTriggerEnter(Collider other)
    {
		
        if(other.name == "Radio Tower")
        {
			// A count of 1 means this is the last live attacker. isWaveActive is true only once
			// the spawn loop has finished, so reaching the tower now ends the wave.
			if(Game.isWaveActive && Game.Mohikans.Count == 1 && Game.mode != "end")
			{
				if(Game.currentWave == Game.totalWaves)
					Game.mode = "end";
				else
				{
				Game.currentWave++;
				Balance.IncreaseBalance(250);
				Game.isWaveActive = false;
				}
			}
				Die();
				Game.enemyCounter--;
			other.transform.root.GetComponent<MainBase>().GetDamage(attackerSTR);
		}
		
		if(other.name.Contains("Bullet"))
		{
			whoShotMe = other.transform.root.gameObject;
			whoShotMeStrenght = whoShotMe.GetComponent<Bullet>().thisTurretSTR;
			// Wave-end check done before the damage: 2*strength must kill. E.g. strength 20 deals
			// 40, so Health 40 qualifies.
			if(Game.isWaveActive && Game.Mohikans.Count == 1 && Game.mode != "end" && Health <= 2*whoShotMeStrenght)
			{
				if(Game.currentWave == Game.totalWaves)
					Game.mode = "end";
				else
				{
				Game.currentWave++;
				Balance.IncreaseBalance(250);
				Game.isWaveActive = false;
				}
			}
			
			GetDamage(2*whoShotMeStrenght);
		}
    }
	
	void Update()
	{
		// Once the game has ended, each attacker destroys itself and resets cash to 500.
		if(Game.mode == "end")
		{
			Die();
			Balance.ResetBalance();
		}
	}
	public void GetDamage(float damage)
	{
		Health = Health - damage;
		if(Health <= 0)
		{
			Health = 0;
			Game.enemyCounter--;
			Die();
			Balance.IncreaseBalance(50);
		}
	}
	private void Die()
	{ 
		transform.root.GetComponent<DestroyEffect>().StartEffect();
        Destroy(gameObject);
		Game.Mohikans.Remove(gameObject);	
	}

}
