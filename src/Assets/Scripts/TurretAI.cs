using UnityEngine;
using System.Collections.Generic;

public class TurretAI : MonoBehaviour
{
	
	
	// List to hold closest Attacker
    public List<Transform> closestAttacker = new List<Transform>();
	
	// TurretAI variables
    Transform target;
    public Transform gun;
    public Transform[] muzzles;
    public GameObject bullet;

    public float speed;
    public float rotateSpeed;
    public float fireRate;
    float _fireRate;

    public string planeName;
    public float turretSTR; 				//Tower strength: given strength divided by difficulty
	public float giventurretSTR; 			//Direk verilen STR degeri
	public int bulletCounter;
    public int typeOfTurret;				// 1 Sam 0 Auto
    // Use this for initialization
    
	void Start ()
    {
        _fireRate = fireRate;
		// Float division: giventurretSTR 10 at difficulty 4 gives 2.5.
		turretSTR = giventurretSTR/Game.difficulty;
		Debug.Log(turretSTR + ",**" + Game.difficulty + "**," + giventurretSTR);
    }

    // Update is called once per frame
    void Update()
    {
        // Counts up from fireRate and fires at 2.0: fireRate 0.5 gives a shot every 1.5 s.
        _fireRate += Time.deltaTime;
        
		if(Game.mode == "play")
		{
			// The trigger is live only in play mode, so no attackers are picked up while editing.
			collider.enabled = true;
		}
		else
			collider.enabled = false;
		
        
		// Aims at index 0, the earliest attacker still in range.
		if (closestAttacker.Count > 0)
        {
            LookAtTarget();
			
            if (_fireRate >= 2.0F)
            {
                Shoot();
            }
			
        }

    }

    // Add and remove the attackers when they enter and exit the TurretAI trigger collider
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Attacker")
        {
            closestAttacker.Add(other.transform);
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Remove on an absent transform does nothing, so non-attackers are harmless.
        closestAttacker.Remove(other.transform);
    }

    // Rotate the turret to face the enemy
    void LookAtTarget()
    {
        target = closestAttacker[0];

        // Destroyed attackers compare equal to null, so they drop from the front one per frame.
        if (target != null)
        {
            gun.transform.rotation = Quaternion.Slerp(gun.transform.rotation,
                Quaternion.LookRotation(target.transform.position - gun.transform.position), Time.deltaTime * rotateSpeed);
        }
        else
        {
            closestAttacker.RemoveAt(0);
        }
    }

    // Instantiate a bullet and fire it
    void Shoot()
    {
		if(typeOfTurret == 0)
			ShootSoundController.PlayAutoSound();
		else
			ShootSoundController.PlaySamSound();
		
        // Range(0,2) picks muzzle 0 or 1, so at least two muzzles are needed. The force always
        // uses muzzles[0].right.
        GameObject b = Instantiate(bullet, muzzles[Random.Range(0,2)].transform.position, Quaternion.identity) as GameObject;
        b.rigidbody.AddForce((muzzles[0].right ) * speed);
		
		
		bulletCounter++;
		b.name = "Bullet_"+bulletCounter;
		
		
		// Copied at fire time, so upgrades affect only later bullets.
		b.GetComponent<Bullet>().thisTurretSTR = turretSTR;
		
		if(typeOfTurret != 0)
			b.transform.localScale = new Vector3(2f, 2f, 2f);
		
        _fireRate = fireRate;
        // Removes a bullet after 2 s if it hits nothing.
        Destroy(b, 2);
    }
}
