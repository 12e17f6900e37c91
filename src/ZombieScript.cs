/*
 * Controls one pooled enemy. It alternates its facing on each activation, turns itself off once 30
 * units behind the Bunny, and on touching the Bunny it reports the hit, shows a pooled death
 * effect at its spot and turns itself off.
 */
using UnityEngine;

public class ZombieScript : MonoBehaviour
{
    private GameObject Bunny;
    private float ScaleX = 0.4f;

    private void OnEnable()
    {
        // The sign flips on every OnEnable, including the one inside Instantiate when the prefab
        // is active. Successive uses therefore face opposite ways: 0.4 becomes -0.4, then 0.4
        // again.
        ScaleX = ScaleX * -1;
        transform.localScale = new Vector3(ScaleX, 0.4f, 0.4f);
    }

    void Start()
    {
        Bunny = GameObject.FindGameObjectWithTag("Bunny");
    }

    void Update()
    {
        float distanceToBunny = transform.position.x - Bunny.transform.position.x;

        if (distanceToBunny <= -30)
        {
            gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Bunny")
        {
            BunnyJump.Instance.ZombieHit();

            GameObject Obj = PoolerScript.Instance.SpawnujZombieDeathSpawner();

            if (Obj == null)
            {
                // No effect when the effect pool is empty, but the enemy still goes.
                gameObject.SetActive(false);
                return;
            }

            Obj.transform.position = transform.position;
            Obj.transform.rotation = transform.rotation;

            Obj.SetActive(true);

            // Turning off returns this enemy to its pool for the next Spawnuj call.
            gameObject.SetActive(false);
        }
    }
}
