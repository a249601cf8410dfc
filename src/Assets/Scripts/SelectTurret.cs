/*
 * Shows a building plane's two turret options after a click in edit mode, and hides them when play
 * resumes. CreateTurret calls HideTexts after building.
 */
using UnityEngine;

public class SelectTurret : MonoBehaviour
{
	
	public Renderer txtSam;
	public Renderer txtAuto;
	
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
		isActive = true;
	}
	
	void Update()
	{
		if(Game.mode == "edit" && isActive)
		{
			ShowTexts();	
		}
		
		// A click during play is undone here next frame, so the options open only from a click in
		// edit mode.
		if(Game.mode == "play" && isActive)
		{
			HideTexts();
		}
	}
	
	public void ShowTexts()
	{
		txtSam.renderer.enabled = true;
		txtSam.collider.enabled = true;
		
		txtAuto.renderer.enabled = true;
		txtAuto.collider.enabled = true;
		
		isActive = true;
	}
	
	public void HideTexts()
	{
		txtSam.renderer.enabled = false;
		txtSam.collider.enabled = false;
		
		txtAuto.renderer.enabled = false;
		txtAuto.collider.enabled = false;
		
		isActive = false;
	}
}
