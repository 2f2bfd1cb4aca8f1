// Stand-in for the Unity engine (not rebuilt here): GUI textures and texts, renderers and audio.
// Nothing is drawn and nothing sounds; the state is kept so that the host can show it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	/// <summary>A blank placeholder with a name.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>The centre is transform.position and the size transform.localScale, in viewport fractions.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 c = transform.position;
			Vector3 s = transform.localScale;
			float x = screenPosition.x / Screen.width;
			float y = screenPosition.y / Screen.height;
			return Mathf.Abs(x - c.x) <= s.x / 2 && Mathf.Abs(y - c.y) <= s.y / 2;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public Color color = Color.white;
		public int fontSize;
	}

	public static class GUI
	{
		internal static readonly List<KeyValuePair<Rect, Texture>> drawn = new List<KeyValuePair<Rect, Texture>>();
		/// <summary>Remembers what was drawn in the frame.</summary>
		public static void DrawTexture(Rect position, Texture image) { drawn.Add(new KeyValuePair<Rect, Texture>(position, image)); }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { name = source.name; mainTexture = source.mainTexture; color = source.color; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	/// <summary>A named placeholder.</summary>
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}
}
