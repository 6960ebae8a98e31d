// Stand-in for the Unity engine, the game's host, which can't be had here: only the types and
// members that the game's scripts call. The engine's own part (objects, messages, frames,
// coroutines) is in Engine.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of every engine object.
	/// </summary>
	public class Object
	{
		public string name;

		/// <summary>
		/// Destroys a game object at once; its awoken components get OnDestroy.
		/// </summary>
		public static void Destroy (Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if(gameObject != null) {
				gameObject.Destroy();
			}
		}

		/// <summary>
		/// No scene is unloaded here, so every object already survives; nothing to do.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
		}
	}

	/// <summary>
	/// A scene object: its components, its transform, its active flag and tag.
	/// </summary>
	public class GameObject : Object
	{
		List<Component> m_Components = new List<Component>();
		Transform m_Transform;
		bool m_Active = true;
		bool m_Destroyed;

		public string tag = "Untagged";

		public Transform transform { get { return m_Transform; } }
		public bool activeSelf { get { return m_Active && !m_Destroyed; } }
		internal Component[] components { get { return m_Components.ToArray(); } }

		public GameObject (string name)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.gameObject = this;
			Engine.Add(this);
		}

		/// <summary>
		/// Activating an object wakes the components that were added while it was inactive.
		/// </summary>
		public void SetActive (bool value)
		{
			m_Active = value;
			foreach(Component component in components) {
				if(!activeSelf) {
					break;
				}
				component.SendAwake();
			}
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds what the type requires first; an active object wakes the new component at once.
		/// </summary>
		public Component AddComponent (Type type)
		{
			foreach(RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if(!m_Components.Exists(component => require.type.IsInstanceOfType(component))) {
					AddComponent(require.type);
				}
			}
			Component added = (Component)Activator.CreateInstance(type);
			added.name = name;
			added.gameObject = this;
			m_Components.Add(added);
			if(activeSelf) {
				added.SendAwake();
			}
			return added;
		}

		public T GetComponent<T> ()
		{
			foreach(Component component in m_Components) {
				if(component is T) {
					return (T)(object)component;
				}
			}
			return default(T);
		}

		internal void Destroy ()
		{
			if(m_Destroyed) {
				return;
			}
			m_Destroyed = true;
			Engine.Remove(this);
			foreach(Component component in components) {
				if(component.m_Awoken) {
					component.SendMessage("OnDestroy");
				}
			}
		}
	}

	/// <summary>
	/// A part of a game object; messages are its methods found by name, as the engine finds them.
	/// </summary>
	public class Component : Object
	{
		internal bool m_Awoken;
		internal bool m_Started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T>();
		}

		internal void SendAwake ()
		{
			if(!m_Awoken) {
				m_Awoken = true;
				SendMessage("Awake");
			}
		}

		/// <returns>What the method returns; null when the component has no such method.</returns>
		internal object SendMessage (string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if(method == null) {
				return null;
			}
			return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the named coroutine method to its first yield; the engine steps it each frame.
		/// </summary>
		public void StartCoroutine (string methodName)
		{
			Engine.StartCoroutine(this, (System.Collections.IEnumerator)SendMessage(methodName));
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class ScriptableObject : Object
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent (Type type)
		{
			this.type = type;
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// The sound device's player: which clip plays, looped or not, at what volume.
	/// </summary>
	public class AudioSource : Behaviour
	{
		bool m_Playing;

		public AudioClip clip;
		public bool loop;
		public float volume = 1.0f;

		public bool isPlaying { get { return m_Playing; } }

		public void Play ()
		{
			m_Playing = true;
		}

		public void Stop ()
		{
			m_Playing = false;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Seconds since the last frame, set by the engine for each frame.
		/// </summary>
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// The host's window: its size and mode as last set.
	/// </summary>
	public static class Screen
	{
		public static bool fullScreen { get; private set; }
		public static int width { get; private set; }
		public static int height { get; private set; }

		public static void SetResolution (int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Application
	{
		/// <summary>
		/// The running program's name.
		/// </summary>
		public static string productName { get { return Assembly.GetEntryAssembly().GetName().Name; } }
	}

	/// <summary>
	/// A bundle file read as one asset name a line; an asset is an object of the asked type with
	/// that name.
	/// </summary>
	public class AssetBundle : Object
	{
		HashSet<string> m_AssetNames;

		/// <returns>The bundle, or null when the file is missing.</returns>
		public static AssetBundle LoadFromFile (string path)
		{
			if(!File.Exists(path)) {
				return null;
			}
			AssetBundle bundle = new AssetBundle();
			bundle.name = path;
			bundle.m_AssetNames = new HashSet<string>(File.ReadAllLines(path));
			return bundle;
		}

		public static AssetBundleCreateRequest LoadFromFileAsync (string path)
		{
			return new AssetBundleCreateRequest(LoadFromFile(path));
		}

		/// <returns>The named asset, or null when the bundle lacks it.</returns>
		public T LoadAsset<T> (string name) where T : Object
		{
			if(!m_AssetNames.Contains(name)) {
				return null;
			}
			T asset = (T)Activator.CreateInstance(typeof(T));
			asset.name = name;
			return asset;
		}
	}

	/// <summary>
	/// A load that a coroutine waits for when it yields it.
	/// </summary>
	public class AsyncOperation
	{
		public bool isDone { get; protected set; }
	}

	/// <summary>
	/// The file is read when the request is made, so it is done by the coroutine's next step.
	/// </summary>
	public class AssetBundleCreateRequest : AsyncOperation
	{
		public AssetBundle assetBundle { get; private set; }

		internal AssetBundleCreateRequest (AssetBundle bundle)
		{
			assetBundle = bundle;
			isDone = true;
		}
	}

	/// <summary>
	/// The keys that the game binds.
	/// </summary>
	public enum KeyCode
	{
		Return,
		Escape,
		Space,
		LeftControl,
		RightControl,
		Mouse0,
		Mouse1,
		Mouse2,
	}
}

namespace UnityEngine.Audio
{
	/// <summary>
	/// The mixer's exposed parameters by name.
	/// </summary>
	public class AudioMixer : Object
	{
		Dictionary<string, float> m_Parameters = new Dictionary<string, float>();

		public bool SetFloat (string name, float value)
		{
			m_Parameters[name] = value;
			return true;
		}

		public bool GetFloat (string name, out float value)
		{
			return m_Parameters.TryGetValue(name, out value);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Color color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	}

	public class Toggle : MonoBehaviour
	{
		public bool isOn;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// Only so that the scripts' using resolves; no scene is loaded here.
	/// </summary>
	public static class SceneManager
	{
	}
}
