/*
 * Each frame eases the camera's x toward the target's x plus Xoffset using SmoothDamp, with
 * xVelocity carried between frames, and pins y to 0 and z to -10.
 */
using UnityEngine;

public class CameraSmoothFolow : MonoBehaviour 
{
	public Transform target;
	float xVelocity = 0.0f;
	public float Xoffset;
	public float smoothTime = 0.3f;
	
	void Start () {}
	
	void Update () 
	{	
		float pozycjaX = Mathf.SmoothDamp(transform.position.x, target.position.x+Xoffset, ref xVelocity, smoothTime);
		transform.position = new Vector3(pozycjaX, 0f, -10f);		
	}
}
