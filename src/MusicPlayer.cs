/*
 * Restores the music and sound toggles from save data. Each frame it then plays random songs while
 * the music toggle is off, and pauses all audio while the sound toggle is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicPlayer : MonoBehaviour 
{
	public AudioClip[] ListaPiosenek;
	public Toggle GuzikMuzyki;
	public Toggle GuzikDzwieku;
	
	
    void Start() 
    {
		GuzikMuzyki.isOn = SaverLoader.Instance.CurrentSaveData.MusicEnabled;
		GuzikDzwieku.isOn = SaverLoader.Instance.CurrentSaveData.SoundEnabled;
    }

    void Update() 
    {
		// A toggle that is on means muted. While music is off, a new random clip is picked each
		// time the previous one ends.
		if(GuzikMuzyki.isOn == false)
		{
			if(audio.isPlaying == false)
			{
				audio.clip = ListaPiosenek[Random.Range(0, ListaPiosenek.Length)];
				audio.Play();
			}
		}
		else
		{
			audio.Stop();
		}
		
		AudioListener.pause = GuzikDzwieku.isOn;
		
		
    }

}
