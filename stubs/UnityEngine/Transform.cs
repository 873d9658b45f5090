// Stand-in for the Unity engine: Transform, a plain hierarchy of positions (no rotation or scale
// passes down to children; there is no renderer).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		/// <summary>
		/// The stub keeps localPosition, so the world position moves with the new parent. Unity's
		/// SetParent keeps the world position by default.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			bool wasActive = gameObject.activeInHierarchy;
			if (wasActive && newParent != null && !newParent.gameObject.activeInHierarchy)
				Engine.Deactivating(gameObject);
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
			if (!wasActive && gameObject.activeInHierarchy)
				Engine.Activated(gameObject);
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform Find(string childName)
		{
			foreach (Transform child in children)
				if (child.name == childName)
					return child;
			return null;
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
