/*
 * Shows its sprite fully opaque for two seconds, then fades the alpha to zero over about one
 * second and loads the FirstScreen scene.
 */
using UnityEngine;

public class FirstScreenIFS : MonoBehaviour 
{
	SpriteRenderer renderer;
	public float TimeToDestroy = 2f;
	float Acolor = 1f;
	
    void OnEnable()
    {
		GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f); 
		Acolor = 1f;
		// Forced back to 2 on every enable, so the inspector value has no effect on the delay.
		TimeToDestroy = 2f;
    }
	
    void Start()
    {
		GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f); 
		TimeToDestroy = 2f;
    }
    void Update () 
    {
		if(TimeToDestroy <= 0)
		{
			if(Acolor <= 0)
			{
				Application.LoadLevel("FirstScreen");
			}
			GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,Acolor);
			Acolor -= Time.deltaTime;
		}
			
		TimeToDestroy -= Time.deltaTime;
    }
}
