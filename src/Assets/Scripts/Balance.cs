/*
 * Holds the player's cash as static state that any script changes. The static methods raise the
 * flags isChanged and noMoney. Update on the displaying instance consumes them to refresh its
 * TextMesh, and shows the not-enough-money text until any key is pressed.
 */
using UnityEngine;

public class Balance : MonoBehaviour
{
	public static int balance = 500;
	
	public static bool isChanged;
	public static bool noMoney;
	
	public Renderer guiNotEnoughMoneyText;
	
	void Start()
	{
		Display();
	}
	void Update()
	{	
		if(isChanged)
		{
			Display();
			isChanged = false;
		}
		
		if(noMoney)
		{
			guiNotEnoughMoneyText.renderer.enabled = true;
			noMoney = false;
		}
		
		if(guiNotEnoughMoneyText.renderer.enabled)
		{
			if(Input.anyKeyDown)
				guiNotEnoughMoneyText.renderer.enabled = false;
		}
	}
	
	public static void IncreaseBalance(int amount)
	{
		balance = balance + amount;
		isChanged = true;
	}
	public static void DecreaseBalance(int amount)
	{
		balance = balance - amount;
		isChanged = true;
	}
	/// <summary>
	/// A shortfall raises noMoney, so a failed check also shows the warning.
	/// </summary>
	public static bool CheckBalance(int amount)
	{
		if(balance >= amount)
			return true;
		
		noMoney = true;
		return false;
	}
	public static void ResetBalance()
	{
		// isChanged is not set here, so the display keeps its old value until the next change.
		balance = 500;
	}
	void Display()
	{
		 GetComponent<TextMesh>().text = "CASH : " + balance + "$";
	}
}
