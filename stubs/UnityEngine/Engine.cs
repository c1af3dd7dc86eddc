// A plain stand-in for the Unity engine, not an engine: the part that runs the scripts' messages frame by frame,
// as a scene would. The host (a test or the example) builds the objects, sets the inspector's fields and calls Frame.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
			public int frame;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frameCount;

		// Empties the scene and the engine's state, as a fresh start of the game.
		public static void Reset()
		{
			scene.Clear();
			routines.Clear();
			PlayerPrefs.values.Clear();
			Input.Reset();
			Application.Reset();
			Time.timeScale = 1;
			Time.clock = Time.time = Time.deltaTime = 0;
		}

		// Takes an object and its children out of the scene, as a prefab that Instantiate copies.
		public static GameObject Prefab(GameObject prefab)
		{
			scene.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
				Prefab(child.gameObject);
			return prefab;
		}

		public static void Frame(int count = 1)
		{
			for (int i = 0; i < count; i++)
				Step();
		}

		static void Step()
		{
			Application.FinishLoad();
			frameCount++;
			// Each frame here lasts exactly timeScale/60 seconds, unlike Unity, where deltaTime is
			// the measured time of the last frame.
			Time.deltaTime = Time.timeScale / 60f;
			Time.clock += Time.deltaTime;
			Time.time = (float)Time.clock;
			Wake();
			foreach (MonoBehaviour b in Scripts(false))
				if (Runs(b, false))
				{
					b.started = true;
					Call(b, "Start", null);
				}
			// FixedUpdate and the body's step run once per frame, with that same deltaTime, unlike
			// Unity, which runs them on a fixed step (0.02 s by default) zero or more times per
			// frame.
			if (Time.timeScale > 0)
			{
				foreach (MonoBehaviour b in Scripts(true))
					if (Runs(b, true))
						Call(b, "FixedUpdate", null);
				foreach (GameObject g in scene.ToArray())
					if (g.activeInHierarchy && g.rigidbody2D != null)
						g.rigidbody2D.Step();
			}
			foreach (MonoBehaviour b in Scripts(true))
				if (Runs(b, true))
					Call(b, "Update", null);
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.frame < frameCount && Time.clock >= r.until)
					Advance(r);
			Input.EndFrame();
			Application.isLoadingLevel = Application.pending != null;
		}

		static List<MonoBehaviour> Scripts(bool started)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject g in scene)
				foreach (Component c in g.components)
					if (c is MonoBehaviour && ((MonoBehaviour)c).started == started)
						found.Add((MonoBehaviour)c);
			return found;
		}

		static bool Runs(MonoBehaviour b, bool started)
		{
			return !b.destroyed && b.awake && b.enabled && b.started == started && b.gameObject.activeInHierarchy;
		}

		// Awake, then OnEnable, for each script whose object is active and that has not woken yet.
		static void Wake()
		{
			bool woke = true;
			while (woke)
			{
				woke = false;
				foreach (GameObject g in scene.ToArray())
					if (g.activeInHierarchy)
						foreach (Component c in g.components.ToArray())
							if (c is MonoBehaviour && !((MonoBehaviour)c).awake)
							{
								Awaken((MonoBehaviour)c);
								woke = true;
							}
			}
		}

		static void Awaken(MonoBehaviour b)
		{
			b.awake = true;
			Call(b, "Awake", null);
			if (b.enabled)
				Call(b, "OnEnable", null);
		}

		internal static void Enable(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null)
					continue;
				if (!b.awake)
					Awaken(b);
				else if (b.enabled)
					Call(b, "OnEnable", null);
			}
			foreach (Transform child in g.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Enable(child.gameObject);
		}

		// Calls a method by name, private ones too; an IEnumerator it returns runs as a coroutine.
		internal static void Call(Component target, string methodName, object value)
		{
			foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				int count = m.GetParameters().Length;
				if (m.Name != methodName || count > 1 || (count == 1 && value == null))
					continue;
				object result = m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, count == 1 ? new object[] { value } : null, null);
				if (result is IEnumerator)
					StartRoutine((MonoBehaviour)target, (IEnumerator)result);
				return;
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.clock + wait.seconds;
			r.frame = frameCount;
		}

		internal static void StopRoutines(GameObject g)
		{
			routines.RemoveAll(r => r.owner.gameObject == g || !r.owner.gameObject.activeInHierarchy);
		}

		internal static void Destroy(Object obj)
		{
			obj.destroyed = true;
			Component c = obj as Component;
			if (c != null)
			{
				c.gameObject.components.Remove(c);
				routines.RemoveAll(r => r.owner == c);
				return;
			}
			GameObject g = (GameObject)obj;
			foreach (Transform child in g.transform.children.ToArray())
				Destroy(child.gameObject);
			foreach (Component part in g.components)
				part.destroyed = true;
			if (g.transform.parent != null)
				g.transform.parent.children.Remove(g.transform);
			scene.Remove(g);
			routines.RemoveAll(r => r.owner.gameObject == g);
		}

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.SetActive(original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.position = original.transform.position;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			foreach (Component c in original.components)
				if (!(c is Transform))
				{
					Component part = c.Copy();
					part.gameObject = copy;
					copy.components.Add(part);
				}
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, copy.transform);
			return copy;
		}

		// A level load clears the scene but for the objects kept with DontDestroyOnLoad.
		internal static void ClearScene()
		{
			foreach (GameObject g in scene.ToArray())
				if (!g.destroyed && g.transform.parent == null && !g.keepOnLoad)
					Destroy(g);
		}
	}
}
