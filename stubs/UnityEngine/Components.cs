// Stand-in for the Unity engine's built-in components and assets (Camera, Collider, AudioClip,
// AudioSource, TextMesh, Mesh, GUI, GUITexture): they keep their state; nothing is drawn or heard.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		// The first active camera tagged MainCamera.
		public static Camera main { get { return (Object.FindObjectsOfType(typeof(Camera)) as Camera[]).FirstOrDefault(c => c.tag == "MainCamera"); } }

		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2f * orthographicSize, p.z + v.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3((w.x - p.x) / (2f * orthographicSize * aspect) + 0.5f, (w.y - p.y) / (2f * orthographicSize) + 0.5f, w.z - p.z);
		}

		public Ray ScreenPointToRay(Vector3 screen)
		{
			Vector3 origin = ViewportToWorldPoint(new Vector3(screen.x / Screen.width, screen.y / Screen.height, 0f));
			return new Ray(origin, new Vector3(0f, 0f, 1f));
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	// An axis-aligned box around its object's position; a ray looks along z.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);
		public Bounds bounds { get { return new Bounds(transform.position, size); } }

		/// <summary>
		/// Distance, the ray's direction and z are ignored: any ray whose origin lies inside the
		/// box in x and y hits. Unity, by contrast, traces the ray and misses beyond maxDistance.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			Bounds b = bounds;
			hit = new RaycastHit();
			if (Mathf.Abs(ray.origin.x - b.center.x) > b.size.x / 2f || Mathf.Abs(ray.origin.y - b.center.y) > b.size.y / 2f) return false;
			hit.transform = transform;
			return true;
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying, paused;
		public AudioClip lastOneShot;

		public void Play() { isPlaying = true; paused = false; }
		public void Pause() { paused = true; }
		public void Stop() { isPlaying = paused = false; }
		/// <summary>
		/// Nothing sounds and volumeScale is ignored; only the clip is recorded in lastOneShot,
		/// unlike Unity, which plays it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public float characterSize = 1f;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public Vector2[] uv;
		public int[] triangles;
		public void Optimize() { }
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUISkin : Object { }

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		public static void Box(Rect position, string text) { }
	}
}
