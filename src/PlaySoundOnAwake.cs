/*
 * On each enable, plays its clip once at a random pitch between 0.8 and 1.2.
 */
using UnityEngine;

public class PlaySoundOnAwake : MonoBehaviour 
{
	public AudioClip AudioToPlay;
	
	
    void OnEnable()
    {
		audio.pitch = Random.Range(0.8f,1.2f);
		audio.PlayOneShot(AudioToPlay);
    }
    
}
