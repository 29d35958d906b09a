/*
 * Stand-in for the Unity engine's built-in components and assets: audio (plays are printed),
 * renderer and material, particle system, GUIText, box colliders, the orthographic camera, and
 * blank placeholder textures and named placeholder clips.
 */
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float fVolume = 1f;
		public float volume { get => fVolume; set => fVolume = Mathf.Clamp01(value); }
		public float pitch = 1f;
		public void Play() => Player.Print($"sound {(clip ? clip.name : "none")} {volume:0.##}");
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) => Player.Print($"sound {(clip ? clip.name : "none")} {volume:0.##}");
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { color = source.color; name = source.name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	// Orthographic, one world unit per screen pixel, centred on the camera.
	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(p.x - Screen.width / 2f + c.x, p.y - Screen.height / 2f + c.y, c.z + p.z);
		}
		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward);
	}

	public class Texture : Object
	{
		public int width, height;
	}

	// A blank placeholder of the given size.
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUISkin : Object { }
}
