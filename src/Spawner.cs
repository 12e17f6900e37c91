/*
 * Places one free first-type enemy at its own position and rotation, then turns itself off; while
 * the pool is empty it retries every frame.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        SpawnujZombie1();
    }

    private void SpawnujZombie1()
    {
        GameObject Obj = PoolerScript.Instance.SpawnujZombie1();

        if(Obj == null)
        {
            return;
        }

        Obj.transform.position = transform.position;
        Obj.transform.rotation = transform.rotation;

        Obj.SetActive(true);

        gameObject.SetActive(false);
    }
}
