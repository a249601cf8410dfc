/*
 * Shows a built turret's upgrade, sell and level texts after a click in edit mode, and hides them
 * when play resumes. Only the level text's renderer is toggled, without its collider.
 */
using UnityEngine;

public class TowerUpdate : MonoBehaviour
{
	public Renderer txtupgrade;
	public Renderer txtsell;
	public Renderer txtlevel;
	
	bool isClicked;
	bool isActive;
	
	void Start()
	{
		HideTexts();
	}
	
	void OnMouseDown()
	{
		AudioController.PlaySound();
	}
	
	void OnMouseUp()
	{
		isClicked = true;
	}
	
	void Update()
	{
		if(!isActive && isClicked && Game.mode == "edit")
		{
			
			ShowTexts();
		}
		// Clearing isClicked means reopening needs a new click. A click made during play stays
		// pending and opens the menu on entering edit.
		if(Game.mode == "play" && isActive)
		{
			HideTexts();
			isClicked = false;
		}
	}
	
	void ShowTexts()
	{
		txtupgrade.renderer.enabled = true;
		txtupgrade.collider.enabled = true;
		
		txtsell.renderer.enabled = true;
		txtsell.collider.enabled = true;
		
		txtlevel.renderer.enabled = true;
		
		isActive=true;
	}
	
	void HideTexts()
	{		
		txtupgrade.renderer.enabled = false;
		txtupgrade.collider.enabled = false;
		
		txtsell.renderer.enabled = false;
		txtsell.collider.enabled = false;
		
		txtlevel.renderer.enabled = false;
		
		isActive=false;
	}
}
