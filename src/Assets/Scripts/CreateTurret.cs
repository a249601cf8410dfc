/*
 * A clickable build option. On press and release in edit mode, with this plane empty and cash
 * enough, it configures the turret prefab and spawns a copy at the plane's root. It then hides the
 * option texts and charges the price.
 */
using UnityEngine;

public class CreateTurret : MonoBehaviour
{
	bool wasClickedDown;
	bool wasClickedUp;
	public bool isCreated;
	
	public int turretPrice;
	
	public GameObject turretModel;
	
	GameObject rootObject;
	
	void OnMouseDown()
	{
		wasClickedDown = true;
		AudioController.PlaySound();
	}
	
	void OnMouseUp()
	{
		wasClickedUp = true;
		Create();
	}
	
	private void Create()
	{				
		// Both click flags must be set. isCreated allows one turret per plane until selling clears
		// it.
		if(wasClickedDown && wasClickedUp && 
			Game.mode == "edit" && !isCreated && Balance.CheckBalance(turretPrice)
			)
		{		
			// The prefab itself is edited before Instantiate, so the copy inherits name, scale,
			// planeName and type; the sell button later finds this object by planeName.
			turretModel.name = "Turret_" + Game.turretCounter;
			Game.turretCounter++;
			
			turretModel.transform.localScale = new Vector3(30f, 30f, 30f);
			turretModel.GetComponent<TurretAI>().planeName = transform.name;
			
			// Type 1 picks the SAM shot sound and larger bullets in TurretAI; any other option
			// name gives 0.
			if(transform.name == "txt_SamTurret")
				turretModel.GetComponent<TurretAI>().typeOfTurret = 1;
			else
				turretModel.GetComponent<TurretAI>().typeOfTurret = 0;
			
			Vector3 turretPos = transform.root.position;
			Quaternion turretRot = transform.root.rotation;
			
			Instantiate(turretModel, turretPos, turretRot);
			
			rootObject = transform.root.gameObject;
			rootObject.GetComponent<SelectTurret>().HideTexts();
			
			wasClickedDown = false;
			wasClickedUp = false;
			isCreated = true;
			
			Balance.DecreaseBalance(turretPrice);
			Game.Turrets.Add(turretModel);
			
			
		}
	}

}
