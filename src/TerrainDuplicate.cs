/*
 * Drives each reused terrain piece as the Bunny-tagged object moves along x. When the Bunny gets
 * within 5 units, it chains one random next piece 40 units ahead. While the piece is still 40 or
 * more units ahead of the Bunny, it fills its spawn points with four random enemies. Once the
 * Bunny is 30 units past, the piece turns itself off. OnEnable clears both once-only flags, so a
 * copy handed out again by PoolerScript behaves like a new piece.
 */
using UnityEngine;

public class TerrainDuplicate : MonoBehaviour
{
    private GameObject Bunny;
    private bool AlreadySpawned;
    private bool ZombieAlreadySpawned;

    public Transform[] TablicaSpawnerow;

    private void OnEnable()
    {
        // Without this reset, a reused copy would neither chain a new piece nor place enemies.
        AlreadySpawned = false;
        ZombieAlreadySpawned = false;
    }

    /// <summary>
    /// Start runs once per component, not on each re-enable, so the Bunny found here is kept across
    /// reuses. An object tagged Bunny must exist at this point for Update to work.
    /// </summary>
    void Start()
    {
        Bunny = GameObject.FindGameObjectWithTag("Bunny");
    }

    void Update()
    {
        // Positive while the Bunny is behind this piece, negative once it has passed. For example,
        // a piece at x = 100 with the Bunny at 96 gives 4, which places the next piece at x = 140;
        // with the Bunny at 131 it gives -31 and the piece turns off.
        float distanceToBunny = transform.position.x - Bunny.transform.position.x;

        if (distanceToBunny <= -30)
        {
            // No return follows, so the rest of this Update still runs in the same frame.
            gameObject.SetActive(false);
        }

        if(distanceToBunny < 5)
        {
            if(!AlreadySpawned)
            {
                int RNG = Random.Range(1, 6);
                switch(RNG)
                {
                    case 1:
                        GameObject Obj1 = PoolerScript.Instance.SpawnujTeren1();
                        // Returning leaves AlreadySpawned false, so the request repeats on the
                        // next frame while the Bunny is still within range.
                        if (Obj1 == null) { return; }
                        Obj1.transform.position = new Vector3(transform.position.x + 40, transform.position.y, transform.position.z);
                        Obj1.transform.rotation = transform.rotation;
                        Obj1.SetActive(true);
                        break;

                    case 2:
                        GameObject Obj2 = PoolerScript.Instance.SpawnujTeren2();
                        if (Obj2 == null) { return; }
                        Obj2.transform.position = new Vector3(transform.position.x + 40, transform.position.y, transform.position.z);
                        Obj2.transform.rotation = transform.rotation;
                        Obj2.SetActive(true);
                        break;

                    case 3:
                        GameObject Obj3 = PoolerScript.Instance.SpawnujTeren3();
                        if (Obj3 == null) { return; }
                        Obj3.transform.position = new Vector3(transform.position.x + 40, transform.position.y, transform.position.z);
                        Obj3.transform.rotation = transform.rotation;
                        Obj3.SetActive(true);
                        break;

                    case 4:
                        GameObject Obj4 = PoolerScript.Instance.SpawnujTeren4();
                        if (Obj4 == null) { return; }
                        Obj4.transform.position = new Vector3(transform.position.x + 40, transform.position.y, transform.position.z);
                        Obj4.transform.rotation = transform.rotation;
                        Obj4.SetActive(true);
                        break;

                    case 5:
                        GameObject Obj5 = PoolerScript.Instance.SpawnujTeren5();
                        if (Obj5 == null) { return; }
                        Obj5.transform.position = new Vector3(transform.position.x + 40, transform.position.y, transform.position.z);
                        Obj5.transform.rotation = transform.rotation;
                        Obj5.SetActive(true);
                        break;

                }
                // Reached only when a piece was placed, because every null case returns before
                // this line.
                AlreadySpawned = true;
            }
        }

        // For example, a new piece at x = 140 with the Bunny at 96 gives 44, so its enemies are
        // placed on its first Update.
        if (distanceToBunny >= 40)
        {
            SpawnZombies();
        }

    }

    /// <summary>
    /// Requests four enemies once per activation. Whichever case is drawn, the loop is the same,
    /// and each enemy's type is drawn separately.
    /// </summary>
    private void SpawnZombies()
    {
        int ilosc_zombie = 4;

        if (!ZombieAlreadySpawned)
        {
            int RNG = Random.Range(1, 4);
            switch (RNG)
            {
                case 1:
                    for (int i = 0; i < ilosc_zombie; i++)
                    {
                        SpawnZombieNr(Random.Range(1, 4));
                    }
                    break;

                case 2:
                    for (int i = 0; i < ilosc_zombie; i++)
                    {
                        SpawnZombieNr(Random.Range(1, 4));
                    }
                    break;

                case 3:
                    for (int i = 0; i < ilosc_zombie; i++)
                    {
                        SpawnZombieNr(Random.Range(1, 4));
                    }
                    break;
            }
            // Set even when some requests came back null, so missing enemies are not retried
            // during this activation.
            ZombieAlreadySpawned = true;
        }
    }

    /// <summary>
    /// Znr 1 to 3 picks the pool. The position is a random entry of TablicaSpawnerow, so two
    /// enemies can land on the same point, and the array must hold at least one point.
    /// </summary>
    private void SpawnZombieNr(int Znr)
    {
        switch (Znr)
        {
            case 1:
                GameObject Zombie1 = PoolerScript.Instance.SpawnujZombie1();
                if (Zombie1 == null) { return; }
                Zombie1.transform.position = TablicaSpawnerow[Random.Range(0, TablicaSpawnerow.Length)].transform.position;
                Zombie1.transform.rotation = transform.rotation;
                Zombie1.SetActive(true);
                break;

            case 2:
                GameObject Zombie2 = PoolerScript.Instance.SpawnujZombie2();
                if (Zombie2 == null) { return; }
                Zombie2.transform.position = TablicaSpawnerow[Random.Range(0, TablicaSpawnerow.Length)].transform.position;
                Zombie2.transform.rotation = transform.rotation;
                Zombie2.SetActive(true);
                break;

            case 3:
                GameObject Zombie3 = PoolerScript.Instance.SpawnujZombie3();
                if (Zombie3 == null) { return; }
                Zombie3.transform.position = TablicaSpawnerow[Random.Range(0, TablicaSpawnerow.Length)].transform.position;
                Zombie3.transform.rotation = transform.rotation;
                Zombie3.SetActive(true);
                break;
        }
    }


}
