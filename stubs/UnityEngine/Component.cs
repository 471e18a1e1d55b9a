// Stand-ins for UnityEngine.Component, Behaviour and MonoBehaviour: enabled, Invoke and coroutines.
using System.Collections;

namespace UnityEngine
{
	/// <summary>
	/// Components forward transform, name, lookups and messages to their GameObject; Behaviour
	/// calls Awake once and OnEnable or OnDisable while active; StartCoroutine returns an empty
	/// handle not tied to the routine, unlike Unity's.
	/// </summary>
	public class Component : Object
	{
		internal GameObject gameObjectRef;

		public GameObject gameObject
		{
			get { return gameObjectRef; }
		}

		public Transform transform
		{
			get { return gameObjectRef.transform; }
		}

		public override string name
		{
			get { return gameObjectRef.name; }
			set { gameObjectRef.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObjectRef.GetComponent<T>();
		}

		public Component GetComponent(System.Type type)
		{
			return gameObjectRef.GetComponent(type);
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObjectRef.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool awoken;
		internal bool started;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
				{
					return;
				}
				_enabled = value;
				if (awoken && gameObject.activeInHierarchy)
				{
					Engine.Call(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}

		internal void WakeAndEnable()
		{
			if (!awoken)
			{
				awoken = true;
				Engine.Call(this, "Awake");
			}
			if (_enabled && !destroyed && gameObject.activeInHierarchy)
			{
				Engine.Call(this, "OnEnable");
			}
		}
	}

	public class Coroutine
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.AddInvoke(this, methodName, time);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			System.Reflection.MethodInfo m = Engine.FindMethod(GetType(), methodName, false);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
			return new Coroutine();
		}
	}
}
