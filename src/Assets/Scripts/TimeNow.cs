/*
 * Shows the system clock on this object's TextMesh, refreshed every frame.
 */
using System;
using UnityEngine;

public class TimeNow : MonoBehaviour
{
	int timeNowHours;
	int timeNowMins;
	int timeNowSecs;
	
	void Update()
	{
		timeNowHours = DateTime.Now.Hour;
		timeNowMins = DateTime.Now.Minute;
		timeNowSecs = DateTime.Now.Second;
		
		// Parts aren't padded: 9:05:03 shows as 9:5:3.
		GetComponent<TextMesh>().text = "TIME : " + timeNowHours + ":" + timeNowMins + ":" +timeNowSecs;
	}
	
}
