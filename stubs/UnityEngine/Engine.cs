// The engine stand-in's host side and player loop: what Unity itself does around the scripts.
// The host (tests, the example) calls Step, Reset, RegisterScene, Wire, KeyUp and MouseButton.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class PendingInvoke
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public double due;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int frameCount;
		const double Epsilon = 1e-4;

		/// <summary>Exceptions thrown by the scripts' messages, logged and passed over as Unity does.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>Runs one frame of the given length, scaled by Time.timeScale.</summary>
		public static void Step(float seconds)
		{
			float dt = seconds * Time.timeScale;
			Time.now += dt;
			Time.deltaTime = dt;
			frameCount++;
			foreach (Behaviour b in Running())
			{
				if (!b.started && IsRunning(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			// FixedUpdate runs once per frame here, and only when scaled time advances; Unity runs
			// it on its own fixed timestep, which can be zero, one or several times in a frame.
			if (dt > 0)
			{
				foreach (Behaviour b in Running())
				{
					if (b.started && IsRunning(b))
					{
						Call(b, "FixedUpdate");
					}
				}
			}
			foreach (Behaviour b in Running())
			{
				if (b.started && IsRunning(b))
				{
					Call(b, "Update");
				}
			}
			foreach (PendingInvoke p in invokes.ToArray())
			{
				if (Time.now + Epsilon >= p.due)
				{
					invokes.Remove(p);
					if (p.owner != null && p.owner.gameObject.activeInHierarchy)
					{
						Call(p.owner, p.method);
					}
				}
			}
			foreach (Routine r in routines.ToArray())
			{
				if (r.frame < frameCount && Time.now + Epsilon >= r.due && routines.Contains(r))
				{
					Advance(r);
				}
			}
			Input.EndFrame();
		}

		/// <summary>Destroys every object and sets time and input back to their start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
				{
					c.destroyed = true;
				}
			}
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			Exceptions.Clear();
			Time.now = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1f;
			Input.Reset();
			Social.localUser.authenticated = false;
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>A key released during the next frame.</summary>
		public static void KeyUp(KeyCode key)
		{
			Input.keysUp.Add(key);
		}

		/// <summary>The left mouse button (a touch) held or let go from the next frame on.</summary>
		public static void MouseButton(bool held)
		{
			Input.mouseDown = held && !Input.mouseHeld;
			Input.mouseHeld = held;
		}

		/// <summary>
		/// Fills the component's null public fields as a scene's saved references would: a
		/// component field gets a new child carrying it, a GameObject field a new child, a
		/// [Serializable] class a new instance wired in turn. Arrays, interfaces and
		/// [HideInInspector] fields stay as they are.
		/// </summary>
		public static void Wire(Component component)
		{
			WireFields(component, component.gameObject);
		}

		static void WireFields(object target, GameObject owner)
		{
			foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type t = f.FieldType;
				if (f.GetValue(target) != null || f.IsInitOnly || f.IsDefined(typeof(HideInInspector), true) || t.IsArray || t.IsInterface || t.IsAbstract)
				{
					continue;
				}
				if (typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject))
				{
					GameObject child = new GameObject(f.Name);
					child.transform.parent = owner.transform;
					if (t == typeof(GameObject))
					{
						f.SetValue(target, child);
					}
					else
					{
						f.SetValue(target, t == typeof(Transform) ? child.transform : child.AddComponent(t));
					}
				}
				else if (t.IsClass && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t))
				{
					object value = Activator.CreateInstance(t);
					f.SetValue(target, value);
					WireFields(value, owner);
				}
			}
		}

		internal static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if ((object)go.transform.parent == null && !go.keptOnLoad && go.hideFlags == HideFlags.None)
				{
					Destroy(go);
				}
			}
			Action build;
			if (scenes.TryGetValue(name, out build))
			{
				build();
			}
			else
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered.");
			}
		}

		internal static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go == null)
			{
				// A Transform is removed here like any other component; Unity refuses to destroy a
				// Transform and logs an error instead.
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				Destroy(child.gameObject);
			}
			go.destroyed = true;
			foreach (Component c in go.components)
			{
				c.destroyed = true;
			}
			if ((object)go.transform.parent != null)
			{
				go.transform.parent.children.Remove(go.transform);
			}
			objects.Remove(go);
		}

		static List<Behaviour> Running()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in objects)
			{
				foreach (Component c in go.components)
				{
					Behaviour b = c as Behaviour;
					if (b != null && IsRunning(b))
					{
						list.Add(b);
					}
				}
			}
			return list;
		}

		static bool IsRunning(Behaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
		{
			string key = type.FullName + "." + name + (withArgument ? "(1)" : "");
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int count = m.GetParameters().Length;
					if (m.Name == name && (count == 0 || (withArgument && count == 1)))
					{
						found = m;
						if (count == (withArgument ? 1 : 0))
						{
							break;
						}
					}
				}
			}
			methods[key] = found;
			return found;
		}

		internal static void Call(Component c, string name)
		{
			MethodInfo m = FindMethod(c.GetType(), name, false);
			if (m != null)
			{
				Invoke(c, m, null);
			}
		}

		internal static void Invoke(Component c, MethodInfo m, object argument)
		{
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		static void Report(Exception e)
		{
			Exceptions.Add(e);
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
		{
			invokes.Add(new PendingInvoke { owner = owner, method = method, due = Time.now + delay });
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner };
			r.stack.Push(routine);
			routines.Add(r);
			Advance(r);
		}

		internal static void StopCoroutines(Behaviour owner)
		{
			MonoBehaviour m = owner as MonoBehaviour;
			if ((object)m != null)
			{
				routines.RemoveAll(r => (object)r.owner == m);
			}
		}

		static void Advance(Routine r)
		{
			while (true)
			{
				if (r.owner == null || !r.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(r);
					return;
				}
				IEnumerator top = r.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					routines.Remove(r);
					Report(e);
					return;
				}
				if (!more)
				{
					r.stack.Pop();
					if (r.stack.Count == 0)
					{
						routines.Remove(r);
						return;
					}
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator)
				{
					r.stack.Push((IEnumerator)yielded);
					continue;
				}
				WaitForSeconds wait = yielded as WaitForSeconds;
				r.due = wait != null ? Time.now + wait.seconds : 0;
				r.frame = frameCount;
				return;
			}
		}
	}
}
