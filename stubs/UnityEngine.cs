// Stand-in for the Unity engine, which cannot be had here and is not rebuilt: only the members that the
// game's scripts and the example call, in the Unity 4 shape the scripts use. Engine plays the engine's
// loop (frames, Invoke, delayed Destroy, navigation, touches and taps) for a host program.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool mDestroyed;

		public static void Destroy(Object obj, float t) {
			Engine.Later(t, () => obj.mDestroyed = true);
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> mComponents = new List<Component>();
		bool mActive = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.mScene.Add(this);
		}

		// A destroyed object, or one under an inactive parent, is inactive.
		public bool activeInHierarchy {
			get { return mActive && !mDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool activeSelf { get { return mActive; } }
		public void SetActive(bool value) { mActive = value; }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T AddComponent<T>() where T : Component, new() {
			T lComponent = new T();
			lComponent.mGameObject = this;
			mComponents.Add(lComponent);
			return lComponent;
		}

		public T GetComponent<T>() where T : Component { return mComponents.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name) {
			return Engine.mScene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		// Calls the method of that name, public or private, on each of the object's scripts.
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour lScript in mComponents.OfType<MonoBehaviour>().ToList()) lScript.Call(methodName, value);
		}
	}

	public class Component : Object {
		internal GameObject mGameObject;
		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public T GetComponent<T>() where T : Component { return mGameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool mStarted;

		public static void print(object message) { Console.WriteLine(message); }

		public void Invoke(string methodName, float time) {
			Engine.Later(time, () => { if (gameObject.activeInHierarchy) Call(methodName, null); });
		}

		internal void Call(string methodName, object value) {
			MethodInfo lMethod = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (lMethod != null) {
				object[] lArguments = lMethod.GetParameters().Length == 0 ? null : new[] { value };
				lMethod.Invoke(this, BindingFlags.DoNotWrapExceptions, null, lArguments, null);
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform mParent;
		readonly List<Transform> mChildren = new List<Transform>();

		public Transform parent {
			get { return mParent; }
			set { mParent = value; value.mChildren.Add(this); }
		}

		public Transform GetChild(int index) { return mChildren[index]; }

		// Rotation is not modelled: nothing reads it.
		public void LookAt(Transform target) { }
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public class Animation : Behaviour {
		string mPlaying;
		public void Play(string animation) { mPlaying = animation; }
		public bool IsPlaying(string name) { return mPlaying == name; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public void Play() { Console.WriteLine("AudioSource plays " + clip.name + (loop ? ", looping" : "")); }
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("AudioSource plays " + clip.name + " once"); }
	}

	// Walks its object straight to the destination at its speed: no mesh, no obstacles.
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool hasPath;
		public Vector3 velocity;
		Vector3 mDestination;

		public Vector3 destination {
			get { return mDestination; }
			set { mDestination = value; hasPath = true; }
		}
		public bool pathPending { get { return false; } }
		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, mDestination) : 0; } }

		internal void Move(float deltaTime) {
			float lRemaining = remainingDistance;
			float lLeft = lRemaining - stoppingDistance;
			if (lLeft <= 0) {
				velocity = new Vector3();
				return;
			}
			Vector3 lDirection = (mDestination - transform.position) * (1 / lRemaining);
			velocity = lDirection * speed;
			transform.position = transform.position + lDirection * Math.Min(speed * deltaTime, lLeft);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public static float Distance(Vector3 a, Vector3 b) { return (float)Math.Sqrt((a - b).sqrMagnitude); }
	}

	public static class Time {
		public static float timeScale = 1;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> mValues = new Dictionary<string, int>();
		public static int GetInt(string key) { return mValues.GetValueOrDefault(key); }
		public static void SetInt(string key, int value) { mValues[key] = value; }
		public static void DeleteAll() { mValues.Clear(); }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		// There are no scenes: the host builds the level that was named.
		public static void LoadLevel(string name) {
			Console.WriteLine("LoadLevel " + name);
			Engine.NewScene(name);
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	// Never run: nothing starts the coroutine that yields it.
	public class WaitForSeconds {
		public WaitForSeconds(float seconds) { }
	}

	/// <summary>The engine's loop, which the host drives: scenes, frames, touches and taps.</summary>
	public static class Engine {
		public const float FrameTime = 0.02f;
		internal static List<GameObject> mScene = new List<GameObject>();
		static List<(float, Action)> mPending = new List<(float, Action)>();
		static float mTime;

		/// <summary>Drops the current scene's objects and pending calls; the host then builds the named one.</summary>
		public static void NewScene(string name) {
			mScene.ForEach(o => o.mDestroyed = true);
			mScene = new List<GameObject>();
			mPending.Clear();
			Application.loadedLevelName = name;
		}

		internal static void Later(float seconds, Action call) { mPending.Add((mTime + seconds, call)); }

		// A snapshot of the scene's behaviours, each checked as it is reached.
		static IEnumerable<T> Running<T>() where T : Behaviour {
			return mScene.SelectMany(o => o.mComponents.OfType<T>()).ToList().Where(b => b.enabled && b.gameObject.activeInHierarchy);
		}

		/// <summary>One frame: Start once, Update, navigation, then game time moves on and due calls run.</summary>
		public static void Frame() {
			foreach (MonoBehaviour lScript in Running<MonoBehaviour>().Where(s => !s.mStarted)) {
				lScript.mStarted = true;
				lScript.Call("Start", null);
			}
			foreach (MonoBehaviour lScript in Running<MonoBehaviour>().Where(s => s.mStarted)) {
				lScript.Call("Update", null);
			}
			foreach (NavMeshAgent lAgent in Running<NavMeshAgent>()) {
				lAgent.Move(FrameTime * Time.timeScale);
			}
			mTime += FrameTime * Time.timeScale;
			foreach ((float, Action) lCall in mPending.Where(p => p.Item1 <= mTime).ToList()) {
				mPending.Remove(lCall);
				lCall.Item2();
			}
		}

		public static void Frames(int count) {
			for (int i = 0; i < count; ++i) Frame();
		}

		/// <summary>A touch: OnMouseDown, then OnMouseUp, while the object is active and its collider enabled.</summary>
		public static void Touch(GameObject target) {
			Collider lCollider = target.GetComponent<Collider>();
			if (lCollider != null && lCollider.enabled && target.activeInHierarchy) {
				target.SendMessage("OnMouseDown");
				target.SendMessage("OnMouseUp");
			}
		}

		/// <summary>A tap on a UI Button calls its onClick while the Button is enabled and its object active.</summary>
		public static void Tap(GameObject target) {
			UI.Button lButton = target.GetComponent<UI.Button>();
			if (lButton.enabled && target.activeInHierarchy) lButton.onClick.Invoke();
		}
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		float mFillAmount = 1;
		public float fillAmount {
			get { return mFillAmount; }
			set { mFillAmount = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Button : Behaviour {
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent {
			Action mListeners;
			public void AddListener(Action call) { mListeners += call; }
			public void Invoke() { if (mListeners != null) mListeners(); }
		}
	}
}
