/*
 * Sets up the opening stretch of a run. In Start it places up to four enemies at the spawn points
 * in TablicaSpawnerow, each of a random type, and on later frames it requests one random terrain
 * piece 40 units to its right until one is placed. Both requests go through PoolerScript. A null
 * from the pool either cancels the remaining enemy placements or makes the terrain request repeat
 * on the next frame. Reset clears the terrain flag and places a fresh set of enemies, so the same
 * object can start another run.
 */
using UnityEngine;

public class TerenStartowy : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the latest instance to wake is the one reachable here.
    /// </summary>
    public static TerenStartowy Instance;

    private GameObject Bunny;
    /// <summary>
    /// Stays false until a terrain piece has been placed, and Update keeps trying each frame while
    /// it is false.
    /// </summary>
    private bool AlreadySpawnedTerrain;

    public Transform Spawn1;
    public Transform Spawn2;
    public Transform Spawn3;
    public Transform Spawn4;

    /// <summary>
    /// Needs at least four entries, because SpawnZombieStartowe reads indices 0 to 3 directly.
    /// </summary>
    public Transform[] TablicaSpawnerow;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Runs after every Awake in the scene, so an active PoolerScript already has its lists filled
    /// when enemies are requested here.
    /// </summary>
    void Start()
    {
        SpawnZombieStartowe();
    }

    void Update()
    {
        if(!AlreadySpawnedTerrain)
        {
            // The upper bound of the int overload of Random.Range is exclusive, so RNG is 1 to 5,
            // one value per terrain pool.
            int RNG = Random.Range(1, 6);
            switch (RNG)
            {
                case 1:
                    GameObject Obj1 = PoolerScript.Instance.SpawnujTeren1();
                    // Returning here leaves the flag false, so the next frame draws again and may
                    // pick a different piece type.
                    if (Obj1 == null) { return; }
                    // For example, with this object at x = 0 the piece goes to x = 40 with the
                    // same y and z. TerrainDuplicate uses the same 40-unit step to chain later
                    // pieces.
                    Obj1.transform.position = new Vector3(transform.position.x + 40, transform.position.y, transform.position.z);
                    Obj1.transform.rotation = transform.rotation;
                    Obj1.SetActive(true);

                    AlreadySpawnedTerrain = true;
                    break;

                case 2:
                    GameObject Obj2 = PoolerScript.Instance.SpawnujTeren2();
                    if (Obj2 == null) { return; }
                    Obj2.transform.position = new Vector3(transform.position.x + 40, transform.position.y, transform.position.z);
                    Obj2.transform.rotation = transform.rotation;
                    Obj2.SetActive(true);

                    AlreadySpawnedTerrain = true;
                    break;

                case 3:
                    GameObject Obj3 = PoolerScript.Instance.SpawnujTeren3();
                    if (Obj3 == null) { return; }
                    Obj3.transform.position = new Vector3(transform.position.x + 40, transform.position.y, transform.position.z);
                    Obj3.transform.rotation = transform.rotation;
                    Obj3.SetActive(true);

                    AlreadySpawnedTerrain = true;
                    break;

                case 4:
                    GameObject Obj4 = PoolerScript.Instance.SpawnujTeren4();
                    if (Obj4 == null) { return; }
                    Obj4.transform.position = new Vector3(transform.position.x + 40, transform.position.y, transform.position.z);
                    Obj4.transform.rotation = transform.rotation;
                    Obj4.SetActive(true);

                    AlreadySpawnedTerrain = true;
                    break;

                case 5:
                    GameObject Obj5 = PoolerScript.Instance.SpawnujTeren5();
                    if (Obj5 == null) { return; }
                    Obj5.transform.position = new Vector3(transform.position.x + 40, transform.position.y, transform.position.z);
                    Obj5.transform.rotation = transform.rotation;
                    Obj5.SetActive(true);

                    AlreadySpawnedTerrain = true;
                    break;

            }
        }
    }

    /// <summary>
    /// Only clears the flag and places new enemies; objects that are already active stay as they
    /// are.
    /// </summary>
    public void Reset()
    {
        AlreadySpawnedTerrain = false;
        SpawnZombieStartowe();
    }

    /// <summary>
    /// Fills the four spawn points in order, choosing enemy type 1, 2 or 3 independently for each.
    /// All enemies take this object's rotation, not the spawn point's.
    /// </summary>
    private void SpawnZombieStartowe()
    {
        // Random.Range(1, 4) gives 1, 2 or 3.
        int RNG1 = Random.Range(1, 4);
        switch (RNG1)
        {
            case 1:
                GameObject Zombie1 = PoolerScript.Instance.SpawnujZombie1();
                // A null here returns from the whole method, so the later spawn points are skipped
                // as well. If slot 0 draws type 1 and that pool is full, slots 1 to 3 stay empty.
                if (Zombie1 == null) { return; }
                Zombie1.transform.position = TablicaSpawnerow[0].position;
                Zombie1.transform.rotation = transform.rotation;
                Zombie1.SetActive(true);
                break;

            case 2:
                GameObject Zombie2 = PoolerScript.Instance.SpawnujZombie2();
                if (Zombie2 == null) { return; }
                Zombie2.transform.position = TablicaSpawnerow[0].position;
                Zombie2.transform.rotation = transform.rotation;
                Zombie2.SetActive(true);
                break;

            case 3:
                GameObject Zombie3 = PoolerScript.Instance.SpawnujZombie3();
                if (Zombie3 == null) { return; }
                Zombie3.transform.position = TablicaSpawnerow[0].position;
                Zombie3.transform.rotation = transform.rotation;
                Zombie3.SetActive(true);
                break;
        }

        // Second slot, with the same draw and the same early return as the first.
        int RNG2 = Random.Range(1, 4);
        switch (RNG2)
        {
            case 1:
                GameObject Zombie1 = PoolerScript.Instance.SpawnujZombie1();
                if (Zombie1 == null) { return; }
                Zombie1.transform.position = TablicaSpawnerow[1].position;
                Zombie1.transform.rotation = transform.rotation;
                Zombie1.SetActive(true);
                break;

            case 2:
                GameObject Zombie2 = PoolerScript.Instance.SpawnujZombie2();
                if (Zombie2 == null) { return; }
                Zombie2.transform.position = TablicaSpawnerow[1].position;
                Zombie2.transform.rotation = transform.rotation;
                Zombie2.SetActive(true);
                break;

            case 3:
                GameObject Zombie3 = PoolerScript.Instance.SpawnujZombie3();
                if (Zombie3 == null) { return; }
                Zombie3.transform.position = TablicaSpawnerow[1].position;
                Zombie3.transform.rotation = transform.rotation;
                Zombie3.SetActive(true);
                break;
        }

        // Third slot; a full pool here also cancels the fourth slot.
        int RNG3 = Random.Range(1, 4);
        switch (RNG3)
        {
            case 1:
                GameObject Zombie1 = PoolerScript.Instance.SpawnujZombie1();
                if (Zombie1 == null) { return; }
                Zombie1.transform.position = TablicaSpawnerow[2].position;
                Zombie1.transform.rotation = transform.rotation;
                Zombie1.SetActive(true);
                break;

            case 2:
                GameObject Zombie2 = PoolerScript.Instance.SpawnujZombie2();
                if (Zombie2 == null) { return; }
                Zombie2.transform.position = TablicaSpawnerow[2].position;
                Zombie2.transform.rotation = transform.rotation;
                Zombie2.SetActive(true);
                break;

            case 3:
                GameObject Zombie3 = PoolerScript.Instance.SpawnujZombie3();
                if (Zombie3 == null) { return; }
                Zombie3.transform.position = TablicaSpawnerow[2].position;
                Zombie3.transform.rotation = transform.rotation;
                Zombie3.SetActive(true);
                break;
        }

        // Last slot, read from index 3.
        int RNG4 = Random.Range(1, 4);
        switch (RNG4)
        {
            case 1:
                GameObject Zombie1 = PoolerScript.Instance.SpawnujZombie1();
                if (Zombie1 == null) { return; }
                Zombie1.transform.position = TablicaSpawnerow[3].position;
                Zombie1.transform.rotation = transform.rotation;
                Zombie1.SetActive(true);
                break;

            case 2:
                GameObject Zombie2 = PoolerScript.Instance.SpawnujZombie2();
                if (Zombie2 == null) { return; }
                Zombie2.transform.position = TablicaSpawnerow[3].position;
                Zombie2.transform.rotation = transform.rotation;
                Zombie2.SetActive(true);
                break;

            case 3:
                GameObject Zombie3 = PoolerScript.Instance.SpawnujZombie3();
                if (Zombie3 == null) { return; }
                Zombie3.transform.position = TablicaSpawnerow[3].position;
                Zombie3.transform.rotation = transform.rotation;
                Zombie3.SetActive(true);
                break;
        }

    }

}
