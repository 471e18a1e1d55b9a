// Stand-in for UnityEngine.Object, the engine's base of every scene object and asset.
// A destroyed object compares equal to null, as in Unity.
using System;

namespace UnityEngine
{
	public enum HideFlags
	{
		None = 0,
		HideAndDontSave = 61
	}

	public class Object
	{
		string _name = "";
		internal bool destroyed;

		public virtual string name
		{
			get { return _name; }
			set { _name = value; }
		}

		public HideFlags hideFlags = HideFlags.None;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Destruction is immediate here, so the object compares equal to null at once; Unity
		/// defers Destroy to the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj != null)
			{
				Engine.Destroy(obj);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			if (go != null)
			{
				go.transform.root.gameObject.keptOnLoad = true;
			}
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.activeInHierarchy)
				{
					Component c = go.GetComponent(type);
					if (c != null)
					{
						return c;
					}
				}
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectOfType(typeof(T)) as T;
		}
	}
}
