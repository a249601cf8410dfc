/*
 * Steers an attacker along nine named waypoints. Start looks them up by name. Each frame walk
 * turns toward the current waypoint, moves forward, and advances the index once within one frame's
 * travel, stopping after Waypoint_End.
 */
using UnityEngine;

public class FollowWaypoint : MonoBehaviour 
{
private int currentWayPoint; //Waypoint atlama sayisi

public Transform[] wayPoint = new Transform[9];
    
private float rotationSpeed = 6.0f;
public float accelerate = 1.8f;

void Start () 
{
wayPoint[0] = GameObject.Find("Waypoint_1").transform;
wayPoint[1] = GameObject.Find("Waypoint_2").transform;
wayPoint[2] = GameObject.Find("Waypoint_3").transform;
wayPoint[3] = GameObject.Find("Waypoint_4").transform;
wayPoint[4] = GameObject.Find("Waypoint_5").transform;
wayPoint[5] = GameObject.Find("Waypoint_6").transform;
wayPoint[6] = GameObject.Find("Waypoint_7").transform;
wayPoint[7] = GameObject.Find("Waypoint_8").transform;
// A missing name makes Find return null and this line throw, so all nine objects must exist.
wayPoint[8] = GameObject.Find("Waypoint_End").transform;	
}
	void Update()
    {	
		// An index equal to Length means the path is done, and the attacker stands still.
		if(currentWayPoint == wayPoint.Length)
        {
            return;
        }
		
		walk();
    }

	private void walk()
    {	//yavas yavas dönme
        Quaternion wayPointRot = Quaternion.LookRotation(wayPoint[currentWayPoint].position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, wayPointRot, Time.deltaTime * rotationSpeed);
		
		
		Vector3 waypointDirection = wayPoint[currentWayPoint].position - transform.position;
		
		float dotWaypoint = Vector3.Dot(waypointDirection.normalized, transform.forward);
		// Adds the cosine between heading and target direction: with accelerate 1.8, speed is 2.8
		// facing the waypoint and 0.8 facing away.
		float newAccelerate = accelerate + dotWaypoint;
		
		transform.Translate(0, 0, Time.deltaTime * newAccelerate);
		
	
        // The threshold is this frame's step, so the waypoint counts as reached before it could be
        // overshot.
        if(Vector3.Distance(wayPoint[currentWayPoint].position, transform.position) < Time.deltaTime*newAccelerate)
        {
            currentWayPoint++;
        }
    }

}
