/*
 * Acts as a turret's upgrade or sell button, chosen by isUpgrade. Upgrade costs 125 and doubles
 * the root TurretAI's strength, up to three levels. Sell refunds 125 and frees the turret's build
 * option again through its stored planeName, then destroys the turret object.
 */
using UnityEngine;

public class UpgradeSellScript : MonoBehaviour
{
	public bool isUpgrade;
	public GameObject turretPrefab;
	
	int level;
	public GameObject txtLevel;
	
	float _turretSTR;
	
	int maxLevel = 3;
	
	
	void OnMouseUp()
	{
		if(isUpgrade)
		{
			// Past max level, a click with enough cash hides this button instead of upgrading.
			if(Balance.CheckBalance(125))
			{
				if(level < maxLevel)
				{
					AudioController.PlaySound();
					Balance.DecreaseBalance(125);
					level++;
				
					_turretSTR = transform.root.GetComponent<TurretAI>().turretSTR;
					// Doubling compounds: strength 10 becomes 20, 40, then 80.
					_turretSTR = _turretSTR*2;
					transform.root.GetComponent<TurretAI>().turretSTR = _turretSTR;
					Debug.Log(transform.root.GetComponent<TurretAI>().turretSTR + "+++" + _turretSTR);
				
					txtLevel.GetComponent<TextMesh>().text = "LEVEL " + level + "/" + maxLevel;
				}
				else
				{
					renderer.enabled = false;
					collider.enabled = false;
				}
			}
		}
		
		if(!isUpgrade)
		{
			AudioController.PlaySound();
			Balance.IncreaseBalance(125);
			
			GameObject rootGO = transform.root.gameObject;
			
			string planeName = rootGO.GetComponent<TurretAI>().planeName;
			// Finds the object by the name CreateTurret stored; clearing isCreated there lets it
			// build again.
			GameObject plane = GameObject.Find(planeName);
			
			if(plane != null)
			{
			Debug.Log(plane.name);
			plane.GetComponent<CreateTurret>().isCreated = false;
			Debug.Log(plane.GetComponent<CreateTurret>().isCreated + " UpgradeSellScriptinde.");
			}
			
			Destroy(turretPrefab);
		}
	}
}
