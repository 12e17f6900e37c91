/*
 * Throws a burst of body parts when enabled and hides itself when the blood effect ends. On each
 * enable it takes up to five parts from the shared pooler, one after another. Each part is placed
 * at its own spawn point with this object's rotation, activated, and given a random impulse and
 * spin. Each frame it checks the blood splat and deactivates the emitter once the splat has
 * finished, so the next enable runs the burst again.
 */
using UnityEngine;

public class BodyPartsEmiter : MonoBehaviour 
{
	public Transform SpawnPoint0;
	public Transform SpawnPoint1;
	public Transform SpawnPoint2;
	public Transform SpawnPoint3;
	public Transform SpawnPoint4;
	public ParticleSystem BloodSplat;
	
    void OnEnable()
    {
		
		// Parts are requested in the order 1 to 5, going to SpawnPoint0 to SpawnPoint4. If the
		// pooler returns null for one, the method returns at once, so that part and every later
		// part are skipped for this enable.
		GameObject Nowy = PoolerScript.Instance.SpawnujZombiePart1();
		if (Nowy == null)
		{
			return;
		}
		Nowy.transform.position = SpawnPoint0.position;
		Nowy.transform.rotation = transform.rotation;
		Nowy.SetActive(true);
		// The force uses the part's local axes, which were just set to this object's rotation.
		// Both components are drawn from 1 to 10, so in local space the push always points right
		// and up.
		Nowy.rigidbody2D.AddRelativeForce(new Vector2(Random.Range(1f,10f), Random.Range(1f,10f)),ForceMode2D.Impulse);
		Nowy.rigidbody2D.AddTorque(Random.Range(-100f, 100f));
		
		GameObject Nowy2 = PoolerScript.Instance.SpawnujZombiePart2();
		if (Nowy2 == null)
		{
			return;
		}
		Nowy2.transform.position = SpawnPoint1.position;
		Nowy2.transform.rotation = transform.rotation;
		Nowy2.SetActive(true);
		Nowy2.rigidbody2D.AddRelativeForce(new Vector2(Random.Range(1f,10f), Random.Range(1f,10f)),ForceMode2D.Impulse);
		Nowy2.rigidbody2D.AddTorque(Random.Range(-100f, 100f));
		
		
		GameObject Nowy3 = PoolerScript.Instance.SpawnujZombiePart3();
		if (Nowy3 == null)
		{
			return;
		}
		Nowy3.transform.position = SpawnPoint2.position;
		Nowy3.transform.rotation = transform.rotation;
		Nowy3.SetActive(true);
		Nowy3.rigidbody2D.AddRelativeForce(new Vector2(Random.Range(1f,10f), Random.Range(1f,10f)),ForceMode2D.Impulse);
		Nowy3.rigidbody2D.AddTorque(Random.Range(-100f, 100f));
		
		
		GameObject Nowy4 = PoolerScript.Instance.SpawnujZombiePart4();
		if (Nowy4 == null)
		{
			return;
		}
		Nowy4.transform.position = SpawnPoint3.position;
		Nowy4.transform.rotation = transform.rotation;
		Nowy4.SetActive(true);
		Nowy4.rigidbody2D.AddRelativeForce(new Vector2(Random.Range(1f,10f), Random.Range(1f,10f)),ForceMode2D.Impulse);
		Nowy4.rigidbody2D.AddTorque(Random.Range(-100f, 100f));
		
		GameObject Nowy5 = PoolerScript.Instance.SpawnujZombiePart5();
		if (Nowy5 == null)
		{
			return;
		}
		Nowy5.transform.position = SpawnPoint4.position;
		Nowy5.transform.rotation = transform.rotation;
		Nowy5.SetActive(true);
		Nowy5.rigidbody2D.AddRelativeForce(new Vector2(Random.Range(1f,10f), Random.Range(1f,10f)),ForceMode2D.Impulse);
		Nowy5.rigidbody2D.AddTorque(Random.Range(-100f, 100f));
		
    }
	
    void Start() 
    {
    }

    void Update() 
    {
		// IsAlive turns false once the splat has stopped and has no live particles left.
		if(BloodSplat.IsAlive() == false)
		{
			gameObject.SetActive(false);
		}
    }
}
