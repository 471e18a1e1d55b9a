// Stand-in for UnityEngine.Transform: position and rotation in a parent hierarchy (no scale).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return _parent; }
			// The local position and rotation are kept, so the world placement moves with the new
			// parent; Unity's parent setter keeps the world placement instead.
			set
			{
				bool was = gameObject.activeInHierarchy;
				if ((object)_parent != null)
				{
					_parent.children.Remove(this);
				}
				_parent = value;
				if ((object)value != null)
				{
					value.children.Add(this);
				}
				if (was != gameObject.activeInHierarchy)
				{
					gameObject.Activate(!was);
				}
			}
		}

		public Transform root
		{
			get { return (object)_parent == null ? this : _parent.root; }
		}

		public Vector3 position
		{
			get { return (object)_parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = (object)_parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation
		{
			get { return (object)_parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = (object)_parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public void SetAsLastSibling()
		{
			if ((object)_parent != null)
			{
				_parent.children.Remove(this);
				_parent.children.Add(this);
			}
		}
	}
}
