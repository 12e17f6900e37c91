/*
 * Keeps the sky tiling ahead of the tagged Bunny object. Each piece hides itself once it is 30
 * units behind Bunny. The first time Bunny comes within 5 units of reaching the piece, it places
 * one pooled sky piece 40 units further along.
 */
using UnityEngine;

public class NieboDuplicate : MonoBehaviour 
{
 	GameObject Bunny;
	bool AlreadySpawned;
	
	void OnEnable()
	{
		// Cleared on every enable, so a reused piece can spawn its successor again.
		AlreadySpawned = false;
	}
	
    void Start() 
    {
		Bunny = GameObject.FindGameObjectWithTag("Bunny");
    }
    void Update() 
    {
		float Odleglosc = transform.position.x - Bunny.transform.position.x;
		if(Odleglosc <= -30f)
		{
			gameObject.SetActive(false);
		}
		
		// If the pooler has no piece, the flag stays false and the spawn is retried next frame.
		if(Odleglosc < 5f && AlreadySpawned == false)
		{
			GameObject Nowy = PoolerScript.Instance.SpawnujNiebo();
			if (Nowy == null)
			{
				return;
			}
			Nowy.transform.position = new Vector3(transform.position.x + 40f, transform.position.y, transform.position.z);
			Nowy.transform.rotation = transform.rotation;
			Nowy.SetActive(true);
			
			AlreadySpawned = true;
		}
		
    }
}
