/*
 * Places the first pooled sky piece 40 units ahead of itself. If the pooler returns null it
 * retries every frame until a piece comes back. Reset rearms this for a new run, and Instance
 * refers to the last instance to wake.
 */
using UnityEngine;

public class NieboStartowe : MonoBehaviour 
{
	public static NieboStartowe Instance;
	bool AlreadySpawned;
	
	
    void Awake()
    {
		Instance = this;
    }
	
    void Start() 
    {
    }

    void Update() 
    {
		if(AlreadySpawned == false)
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
	
	public void Reset()
	{
		AlreadySpawned = false;
	}
}
