/*
 * Steps through three full-screen tutorial images with Next buttons, and loads the Game scene from
 * Skip or the final Play button.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
	public Texture tutorial_1;
	public Texture tutorial_2;
	public Texture tutorial_3;
	
	int activeTutorial;
	
	void Start()
	{
		activeTutorial = 1;
	}
	
	void OnGUI()
	{
		// Skip is offered on pages 1 and 2 only.
		if(activeTutorial != 3)
		{
			if(GUI.Button(new Rect(0, Screen.height-50, 100,50), "Skip.."))
			{
				Application.LoadLevel("Game");
			}
		}
		
		if(activeTutorial == 1)
		{
			GUI.Box(new Rect(0,0,Screen.width, Screen.height), tutorial_1);
			
			if(GUI.Button(new Rect(Screen.width-100, Screen.height-50, 100,50), "Next..")) 
			{
				// The page-2 block below runs in the same OnGUI pass, so the new page draws at
				// once.
				activeTutorial=2;
			}
		}
		
		if(activeTutorial == 2)
		{
			GUI.Box(new Rect(0,0,Screen.width, Screen.height), tutorial_2);
			if(GUI.Button(new Rect(Screen.width-100, Screen.height-50, 100,50), "Next..")) 
			{
				activeTutorial=3;
			}
		}
		
		if(activeTutorial == 3)
		{
			// Reaching page 3 replaces Skip with the Play Game button.
			GUI.Box(new Rect(0,0,Screen.width, Screen.height), tutorial_3);
			if(GUI.Button(new Rect(Screen.width-100, Screen.height-50, 100,50), "Play Game.."))
			{
				activeTutorial=0;
				Application.LoadLevel("Game");
			}
		}
	}
}
