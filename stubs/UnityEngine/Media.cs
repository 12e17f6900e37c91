// A stand-in for the Unity engine, not the engine: camera, sprites, animator, particles and sound.
// The console is the loudspeaker: a played clip is written as a line naming it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Orthographic: an 800 x 480 pixel screen, 5 world units from the centre to the top.
	/// </summary>
	public class Camera : Component
	{
		const float ScreenWidth = 800f, ScreenHeight = 480f, PixelsPerUnit = ScreenHeight / 10f;

		public static Camera main
		{
			get
			{
				GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x - ScreenWidth / 2f) / PixelsPerUnit, centre.y + (position.y - ScreenHeight / 2f) / PixelsPerUnit, centre.z + position.z);
		}
	}

	public class Sprite : Object {}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}
	}

	/// <summary>
	/// Alive until its duration has passed since its object was enabled.
	/// </summary>
	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float duration = 5f;
		float enabledAt;

		void OnEnable()
		{
			enabledAt = Time.time;
		}

		public bool IsAlive()
		{
			return Time.time - enabledAt < duration;
		}
	}

	public class AudioClip : Object {}

	/// <summary>
	/// isPlaying holds from Play to Stop.
	/// </summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Sound(clip);
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip one)
		{
			Sound(one);
		}

		static void Sound(AudioClip played)
		{
			if (!AudioListener.pause && played != null) Console.WriteLine("Sound: " + played.name);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}
}
