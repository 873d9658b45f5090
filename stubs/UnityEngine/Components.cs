// Stand-in for the Unity engine: the built-in components the scripts use. Sound is a line on the
// device when a clip starts; cameras are orthographic; there is no renderer and no physics.
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>Seconds the clip lasts.</summary>
		public float length = 1f;

		public AudioClip() { }
		/// <summary>
		/// Unity makes a clip only by loading audio or through AudioClip.Create, with its length
		/// read from the sound data; here a clip can be built with any name and length.
		/// </summary>
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		float startTime = -1f;

		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;

		public bool isPlaying
		{
			get
			{
				return clip != null && startTime >= 0f &&
					(loop || Time.realtimeSinceStartup - startTime < clip.length / Mathf.Max(pitch, 0.01f));
			}
		}

		public void Play()
		{
			if (clip == null)
				return;
			startTime = Time.realtimeSinceStartup;
			Sound(clip, volume);
		}

		public void Stop() { startTime = -1f; }

		public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f)
		{
			if (oneShot != null)
				Sound(oneShot, volume * volumeScale);
		}

		void Sound(AudioClip played, float atVolume)
		{
			if (!mute && atVolume > 0f)
				Device.Show("Sound: " + played.name + (loop && played == clip ? " (looping)" : string.Empty));
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled)
						return c;
				}
				return null;
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>
		/// Treats every camera as orthographic, unrotated and covering the whole screen, whatever
		/// orthographic says; Unity uses the camera's full projection, so a perspective or rotated
		/// camera there gives other points.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Vector3 p = transform.position;
			return new Vector3(
				p.x + (screen.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
				p.y + (screen.y / Screen.height - 0.5f) * 2f * orthographicSize,
				p.z + screen.z);
		}
	}

	public class Texture : Object
	{
		public Texture() { }
		public Texture(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Behaviour
	{
		Material ownMaterial;

		/// <summary>Reading it gives this renderer its own material.</summary>
		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material()); }
			set { ownMaterial = value; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	/// <summary>The legacy animation component: playing for its length once started.</summary>
	public class Animation : Behaviour
	{
		float startTime = -1f;
		public float length = 0.5f;

		public bool isPlaying { get { return startTime >= 0f && Time.time - startTime < length; } }

		/// <summary>
		/// Always returns true; Unity's Play returns false when there is no default clip to play.
		/// </summary>
		public bool Play()
		{
			startTime = Time.time;
			return true;
		}
	}

	/// <summary>A real HTTP GET, done in the background; isDone once it has answered.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<string> request;

		public WWW(string url)
		{
			this.url = url;
			if (Application.internetReachability == NetworkReachability.NotReachable)
				request = Task.FromException<string>(new HttpRequestException("No network: the device is offline."));
			else
				request = Get(url);
		}

		static async Task<string> Get(string url)
		{
			HttpResponseMessage response = await client.GetAsync(url);
			string body = await response.Content.ReadAsStringAsync();
			if (!response.IsSuccessStatusCode)
				throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
			return body;
		}

		public string url { get; private set; }
		public bool isDone { get { return request.IsCompleted; } }

		public string error
		{
			get
			{
				if (!request.IsCompleted || !request.IsFaulted)
					return null;
				return request.Exception.InnerException.Message;
			}
		}

		public string text { get { return request.IsCompleted && !request.IsFaulted ? request.Result : string.Empty; } }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
}
