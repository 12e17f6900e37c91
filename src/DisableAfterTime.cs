/*
 * Deactivates its object TimeToDestroy seconds after each enable; every enable restarts the
 * countdown.
 */
using UnityEngine;

public class DisableAfterTime : MonoBehaviour 
{
	float CurrentTime;
	public float TimeToDestroy = 4f;
	
	void OnEnable()
	{
		CurrentTime = TimeToDestroy;
	}
	
	void Update () 
	{
		if(CurrentTime <= 0)
		{
			gameObject.SetActive(false);
		}
		CurrentTime -= Time.deltaTime;
	}
}
