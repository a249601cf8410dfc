/*
 * Handles one main-menu button. A press plays the click sound, and release either quits or swaps
 * this button for the three difficulty choices.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	
	public AudioSource clickSound;
	public bool isQuit;
	
	public Renderer[] Difficulty;
	
	void OnMouseDown()
	{	
		clickSound.PlayOneShot(clickSound.clip,1);
		clickSound.loop = false;
	}
	void OnMouseUp()
	{
		
		if(isQuit)
			Application.Quit();
		else
		{
			// Fixed count of three, so Difficulty needs at least three entries.
			for(int i=0; i<=2 ; i++)
			{
				Difficulty[i].renderer.enabled = true;
				Difficulty[i].collider.enabled = true;
			}
			renderer.enabled = false;
			collider.enabled = false;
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
