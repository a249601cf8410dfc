/*
 * Tracks the radio tower's health, drawn as a bar, and lets the player buy 25 health for 500 cash.
 * Damage from attackers reaching it can end the game.
 */
using UnityEngine;

public class MainBase : MonoBehaviour
{
	public float Health = 100;
	
	public GUIStyle energyBar;
	public Texture bgImage;
	public Texture fgImage;
	
	public Texture2D MedicKitTexture;
	
	void Start()
	{
		Health = 100;
	}
	void OnGUI()
	{
		//RadarBase Health Bar
		GUI.BeginGroup(new Rect(20, 20, 200, 20));
		GUI.Box(new Rect(0, 0, 200, 20), bgImage, energyBar);
        
		// The inner group clips the foreground to Health*1.6 pixels, so 100 health fills 160 of
		// 200.
		GUI.BeginGroup(new Rect(0, 0, Health*1.6f, 20));
		GUI.Box(new Rect(0, 0, 200, 20), fgImage, energyBar);
        GUI.EndGroup();
        GUI.EndGroup();
		
		//Medic Kit
		if(Game.mode != "end")
		{
			// CheckBalance runs last, so the warning appears only for clicks while health isn't
			// full.
			if (GUI.Button(new Rect(Screen.width - 115, Screen.height - 85, 85, 75), MedicKitTexture) && Health != 100 && Balance.CheckBalance(500))
			{
				Health += 25;
				Balance.DecreaseBalance(500);
			}
		
		}
	}
	
	public void GetDamage(int damage)
	{
		Health = Health- damage;
		
		if(Health <= 0)
		{
			Health = 0;
			// "end" brings up Game's game-over screen and makes every attacker destroy itself.
			Game.mode = "end";
		}
	}
}
