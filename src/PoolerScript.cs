/*
 * Builds a fixed set of inactive copies of each configured prefab at startup and hands them out on
 * request, so enemies, pieces, effects, terrain and sky objects are reused instead of being
 * created and destroyed during play. Awake sets the shared Instance and fills every list. Each
 * Spawnuj method then scans its own list and returns the first object that is not active, or null
 * when all of them are in use. Callers place the returned object and call SetActive(true)
 * themselves, and that is what marks it as taken; turning it off again puts it back. Lists are
 * never grown, so the Ilosc counts set the most objects of each kind that can be active at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PoolerScript : MonoBehaviour
{
    /// <summary>
    /// Global access point used by the spawners and enemies. Awake overwrites it, so with more than
    /// one pooler in a scene the last one to wake is the one used.
    /// </summary>
    public static PoolerScript Instance;

    public GameObject Zombie1Prefab;
    /// <summary>
    /// Holds every copy of Zombie1Prefab made in Awake. It stays null until Awake runs, so
    /// SpawnujZombie1 must not be called before then.
    /// </summary>
    private List<GameObject> ListaZombie1;

    public GameObject Zombie2Prefab;
    private List<GameObject> ListaZombie2;

    public GameObject Zombie3Prefab;
    private List<GameObject> ListaZombie3;

    public GameObject ZombiePart1Prefab;
    /// <summary>
    /// Read only inside Awake, so changing it at run time does not resize the pool. Zero or a
    /// negative value leaves the list empty, and SpawnujZombiePart1 then returns null on every
    /// call.
    /// </summary>
    public int IloscZombiePart1 = 3;
    private List<GameObject> ListaZombiePart1;

    public GameObject ZombiePart2Prefab;
    public int IloscZombiePart2 = 3;
    private List<GameObject> ListaZombiePart2;

    public GameObject ZombiePart3Prefab;
    public int IloscZombiePart3 = 3;
    private List<GameObject> ListaZombiePart3;

    public GameObject ZombiePart4Prefab;
    public int IloscZombiePart4 = 3;
    private List<GameObject> ListaZombiePart4;

    public GameObject ZombiePart5Prefab;
    public int IloscZombiePart5 = 3;
    private List<GameObject> ListaZombiePart5;

    public GameObject ZombieDeathSpawnerPrefab;
    /// <summary>
    /// If more enemies are hit while all five effect copies (the default) are still active,
    /// SpawnujZombieDeathSpawner returns null and that hit shows no effect.
    /// </summary>
    public int IloscZombieDeathSpawner = 5;
    private List<GameObject> ListaZombieDeathSpawner;

    public GameObject Teren1Prefab;
    /// <summary>
    /// Sets how many copies of this piece can be on screen together. Both terrain scripts pick
    /// piece types at random, so the same type can be drawn for several pieces in a row.
    /// </summary>
    public int IloscTeren1 = 3;
    private List<GameObject> ListaTeren1;

    public GameObject Teren2Prefab;
    public int IloscTeren2 = 3;
    private List<GameObject> ListaTeren2;

    public GameObject Teren3Prefab;
    public int IloscTeren3 = 3;
    private List<GameObject> ListaTeren3;
    
    public GameObject Teren4Prefab;
    public int IloscTeren4 = 3;
    private List<GameObject> ListaTeren4;

    public GameObject Teren5Prefab;
    public int IloscTeren5 = 3;
    private List<GameObject> ListaTeren5;

    public GameObject NieboPrefab;
    public int IloscNiebo = 3;
    private List<GameObject> ListaNiebo;


    //WIELOKROTNE WYSTEPOWANIE (LISTY)
    public int IloscZombie1 = 10;
    /// <summary>
    /// Together with IloscZombie1, these set how many enemies of each type can be active at once.
    /// Each terrain piece requests four enemies, so small values make requests come back null.
    /// </summary>
    public int IloscZombie2 = 10;
    public int IloscZombie3 = 10;

    /// <summary>
    /// Runs the whole allocation before any Start in the scene, so TerenStartowy.Start and the
    /// other spawners find filled pools. Each call below works only on its own prefab, count and
    /// list.
    /// </summary>
    private void Awake()
    {
        // Set before any Instantiate call, so an Awake or OnEnable on an instantiated copy that
        // reads PoolerScript.Instance already sees this object.
        Instance = this;

        InicjalizujZombie1();
        InicjalizujZombie2();
        InicjalizujZombie3();

        InicjalizujZombiePart1();
        InicjalizujZombiePart2();
        InicjalizujZombiePart3();
        InicjalizujZombiePart4();
        InicjalizujZombiePart5();
        InicjalizujZombieDeathSpawner();

        InicjalizujTeren1();
        InicjalizujTeren2();
        InicjalizujTeren3();
        InicjalizujTeren4();
        InicjalizujTeren5();

        InicjalizujNiebo();

    }

    void Start()
    {
        
    }

    /// <summary>
    /// Creates IloscZombie1 copies of Zombie1Prefab and stores them inactive. Every other
    /// Inicjalizuj method below follows the same steps with its own prefab, count and list.
    /// </summary>
    private void InicjalizujZombie1()
    {
        ListaZombie1 = new List<GameObject>();

        // With IloscZombie1 = 10, this runs for i = 0 to 9 and leaves ten copies in the list.
        for (int i = 0; i < IloscZombie1; i++)
        {
            // If the prefab is saved active, Unity runs the copy's Awake and OnEnable here, inside
            // Instantiate, before the next line turns it off. ZombieScript.OnEnable, for example,
            // flips the copy's scale once at this point.
            GameObject obj = (GameObject)Instantiate(Zombie1Prefab);
            // The Spawnuj scan treats inactive copies as free, so every copy starts out available.
            obj.SetActive(false);
            ListaZombie1.Add(obj);
        }
    }

    /// <summary>
    /// Same allocation for the second enemy type, sized by IloscZombie2.
    /// </summary>
    private void InicjalizujZombie2()
    {
        ListaZombie2 = new List<GameObject>();

        for (int i = 0; i < IloscZombie2; i++)
        {
            GameObject obj = (GameObject)Instantiate(Zombie2Prefab);
            obj.SetActive(false);
            ListaZombie2.Add(obj);
        }
    }

    /// <summary>
    /// Same allocation for the third enemy type, sized by IloscZombie3.
    /// </summary>
    private void InicjalizujZombie3()
    {
        ListaZombie3 = new List<GameObject>();

        for (int i = 0; i < IloscZombie3; i++)
        {
            GameObject obj = (GameObject)Instantiate(Zombie3Prefab);
            obj.SetActive(false);
            ListaZombie3.Add(obj);
        }
    }

    /// <summary>
    /// Pool for the first piece prefab, holding three copies with the default field value.
    /// </summary>
    private void InicjalizujZombiePart1()
    {
        ListaZombiePart1 = new List<GameObject>();

        for (int i = 0; i < IloscZombiePart1; i++)
        {
            GameObject obj = (GameObject)Instantiate(ZombiePart1Prefab);
            obj.SetActive(false);
            ListaZombiePart1.Add(obj);
        }
    }
    private void InicjalizujZombiePart2()
    {
        ListaZombiePart2 = new List<GameObject>();

        for (int i = 0; i < IloscZombiePart2; i++)
        {
            GameObject obj = (GameObject)Instantiate(ZombiePart2Prefab);
            obj.SetActive(false);
            ListaZombiePart2.Add(obj);
        }
    }
    private void InicjalizujZombiePart3()
    {
        ListaZombiePart3 = new List<GameObject>();

        for (int i = 0; i < IloscZombiePart3; i++)
        {
            GameObject obj = (GameObject)Instantiate(ZombiePart3Prefab);
            obj.SetActive(false);
            ListaZombiePart3.Add(obj);
        }
    }
    private void InicjalizujZombiePart4()
    {
        ListaZombiePart4 = new List<GameObject>();

        for (int i = 0; i < IloscZombiePart4; i++)
        {
            GameObject obj = (GameObject)Instantiate(ZombiePart4Prefab);
            obj.SetActive(false);
            ListaZombiePart4.Add(obj);
        }
    }
    private void InicjalizujZombiePart5()
    {
        ListaZombiePart5 = new List<GameObject>();

        for (int i = 0; i < IloscZombiePart5; i++)
        {
            GameObject obj = (GameObject)Instantiate(ZombiePart5Prefab);
            obj.SetActive(false);
            ListaZombiePart5.Add(obj);
        }
    }
    /// <summary>
    /// Effect copies, requested by ZombieScript when an enemy touches the Bunny-tagged object.
    /// </summary>
    private void InicjalizujZombieDeathSpawner()
    {
        ListaZombieDeathSpawner = new List<GameObject>();

        for (int i = 0; i < IloscZombieDeathSpawner; i++)
        {
            GameObject obj = (GameObject)Instantiate(ZombieDeathSpawnerPrefab);
            obj.SetActive(false);
            ListaZombieDeathSpawner.Add(obj);
        }
    }

    /// <summary>
    /// First of the five terrain pools. TerenStartowy and TerrainDuplicate map a random draw of 1
    /// to 5 onto these.
    /// </summary>
    private void InicjalizujTeren1()
    {
        ListaTeren1 = new List<GameObject>();

        for (int i = 0; i < IloscTeren1; i++)
        {
            GameObject obj = (GameObject)Instantiate(Teren1Prefab);
            obj.SetActive(false);
            ListaTeren1.Add(obj);
        }
    }

    private void InicjalizujTeren2()
    {
        ListaTeren2 = new List<GameObject>();

        for (int i = 0; i < IloscTeren2; i++)
        {
            GameObject obj = (GameObject)Instantiate(Teren2Prefab);
            obj.SetActive(false);
            ListaTeren2.Add(obj);
        }
    }
    private void InicjalizujTeren3()
    {
        ListaTeren3 = new List<GameObject>();

        for (int i = 0; i < IloscTeren3; i++)
        {
            GameObject obj = (GameObject)Instantiate(Teren3Prefab);
            obj.SetActive(false);
            ListaTeren3.Add(obj);
        }
    }

    private void InicjalizujTeren4()
    {
        ListaTeren4 = new List<GameObject>();

        for (int i = 0; i < IloscTeren4; i++)
        {
            GameObject obj = (GameObject)Instantiate(Teren4Prefab);
            obj.SetActive(false);
            ListaTeren4.Add(obj);
        }
    }
    private void InicjalizujTeren5()
    {
        ListaTeren5 = new List<GameObject>();

        for (int i = 0; i < IloscTeren5; i++)
        {
            GameObject obj = (GameObject)Instantiate(Teren5Prefab);
            obj.SetActive(false);
            ListaTeren5.Add(obj);
        }
    }

    /// <summary>
    /// Sky copies, handed out only through SpawnujNiebo.
    /// </summary>
    private void InicjalizujNiebo()
    {
        ListaNiebo = new List<GameObject>();

        for (int i = 0; i < IloscNiebo; i++)
        {
            GameObject obj = (GameObject)Instantiate(NieboPrefab);
            obj.SetActive(false);
            ListaNiebo.Add(obj);
        }
    }

    /// <summary>
    /// Scans linearly from index 0 and returns the first inactive copy without changing it. Nothing
    /// is marked here, so two calls with no SetActive(true) in between return the same object. The
    /// other Spawnuj methods below work the same way on their own lists.
    /// </summary>
    public GameObject SpawnujZombie1()
    { 
        for (int i = 0; i < ListaZombie1.Count; i++)
        {
            GameObject Obj = ListaZombie1[i];
            // Copies are created without a parent, so activeInHierarchy matches their own active
            // flag. A copy turned off by its own script, such as ZombieScript when it falls 30
            // units behind, counts as free again on the next call.
            if (!Obj.activeInHierarchy)
            {
                // Lower indices are reused first: if copies 0 and 3 are both inactive, copy 0 is
                // returned.
                return Obj;
            }
        }

        // All copies are in use. Spawner retries on its next frame, and the terrain scripts either
        // retry or skip the placement.
        return null;
    }

    /// <summary>
    /// Used by TerenStartowy and TerrainDuplicate when their enemy-type draw is 2.
    /// </summary>
    public GameObject SpawnujZombie2()
    {
        for (int i = 0; i < ListaZombie2.Count; i++)
        {
            GameObject Obj = ListaZombie2[i];
            if (!Obj.activeInHierarchy)
            {
                return Obj;
            }
        }

        return null;
    }

    /// <summary>
    /// Used by the same callers when the enemy-type draw is 3.
    /// </summary>
    public GameObject SpawnujZombie3()
    {
        for (int i = 0; i < ListaZombie3.Count; i++)
        {
            GameObject Obj = ListaZombie3[i];
            if (!Obj.activeInHierarchy)
            {
                return Obj;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns a free first-piece copy or null; the caller positions and activates it.
    /// </summary>
    public GameObject SpawnujZombiePart1()
    {
        for (int i = 0; i < ListaZombiePart1.Count; i++)
        {
            GameObject Obj = ListaZombiePart1[i];
            if (!Obj.activeInHierarchy)
            {
                return Obj;
            }
        }

        return null;
    }

    public GameObject SpawnujZombiePart2()
    {
        for (int i = 0; i < ListaZombiePart2.Count; i++)
        {
            GameObject Obj = ListaZombiePart2[i];
            if (!Obj.activeInHierarchy)
            {
                return Obj;
            }
        }

        return null;
    }

    public GameObject SpawnujZombiePart3()
    {
        for (int i = 0; i < ListaZombiePart3.Count; i++)
        {
            GameObject Obj = ListaZombiePart3[i];
            if (!Obj.activeInHierarchy)
            {
                return Obj;
            }
        }

        return null;
    }

    public GameObject SpawnujZombiePart4()
    {
        for (int i = 0; i < ListaZombiePart4.Count; i++)
        {
            GameObject Obj = ListaZombiePart4[i];
            if (!Obj.activeInHierarchy)
            {
                return Obj;
            }
        }

        return null;
    }

    public GameObject SpawnujZombiePart5()
    {
        for (int i = 0; i< ListaZombiePart5.Count; i++)
        {
            GameObject Obj = ListaZombiePart5[i];
            if(!Obj.activeInHierarchy)
            {
                return Obj;
            }
        }

        return null;
    }

    /// <summary>
    /// ZombieScript checks this result for null and then removes the enemy without an effect.
    /// </summary>
    public GameObject SpawnujZombieDeathSpawner()
    {
        for(int i = 0; i < ListaZombieDeathSpawner.Count; i++)
        {
            GameObject Obj = ListaZombieDeathSpawner[i];
            if(!Obj.activeInHierarchy)
            {
                return Obj;
            }
        }

        return null;
    }

    /// <summary>
    /// Picked when a terrain script draws 1. A null here leaves that script's flag unset, so the
    /// request is made again on a later frame.
    /// </summary>
    public GameObject SpawnujTeren1()
    {
        for (int i = 0; i < ListaTeren1.Count; i++)
        {
            GameObject Obj = ListaTeren1[i];
            if (!Obj.activeInHierarchy)
            {
                return Obj;
            }
        }

        return null;
    }

    public GameObject SpawnujTeren2()
    {
        for (int i = 0; i < ListaTeren2.Count; i++)
        {
            GameObject Obj = ListaTeren2[i];
            if (!Obj.activeInHierarchy)
            {
                return Obj;
            }
        }

        return null;
    }

    public GameObject SpawnujTeren3()
    {
        for (int i = 0; i < ListaTeren3.Count; i++)
        {
            GameObject Obj = ListaTeren3[i];
            if (!Obj.activeInHierarchy)
            {
                return Obj;
            }
        }

        return null;
    }

    public GameObject SpawnujTeren4()
    {
        for (int i = 0; i < ListaTeren4.Count; i++)
        {
            GameObject Obj = ListaTeren4[i];
            if (!Obj.activeInHierarchy)
            {
                return Obj;
            }
        }

        return null;
    }

    public GameObject SpawnujTeren5()
    {
        for (int i = 0; i < ListaTeren5.Count; i++)
        {
            GameObject Obj = ListaTeren5[i];
            if (!Obj.activeInHierarchy)
            {
                return Obj;
            }
        }

        return null;
    }

    /// <summary>
    /// Sky lookup, using the same first-inactive rule as the other pools.
    /// </summary>
    public GameObject SpawnujNiebo()
    {
        for (int i = 0; i < ListaNiebo.Count; i++)
        {
            GameObject Obj = ListaNiebo[i];
            if (!Obj.activeInHierarchy)
            {
                return Obj;
            }
        }

        return null;
    }

}
