/*
 * On release, stores 1, 2 or 4 in Game.difficulty according to the set flag, then loads the
 * tutorial.
 */
using UnityEngine;

public class SetDifficulty : MonoBehaviour {
	
	
	public AudioSource clickSound;
	
	public bool Easy;
	public bool Normal;
	public bool Hard;
	
	void OnMouseDown()
	{	
		clickSound.PlayOneShot(clickSound.clip,1);
		clickSound.loop = false;
	}
	
	void OnMouseUp()
	{
		if(Easy){
			Game.difficulty = 1;
			Application.LoadLevel("Tutorial");
		}
		if(Normal){
			Game.difficulty = 2;
			Application.LoadLevel("Tutorial");
		}
		if(Hard){
			// Turret strength is divided by this, so Hard gives quarter-strength turrets and
			// attacker strength 5 to 19.
			Game.difficulty = 4;
			Application.LoadLevel("Tutorial");
		}
	}
	
	void Update()
	{
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
