// Stand-in for Unity's Transform, RectTransform and Rect. Not Unity: positions only (no rotation),
// and a child moves with its parent.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 local;
		internal Vector2 size;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get
			{
				if (parentTransform == null) return local;
				Vector3 p = parentTransform.position;
				return new Vector3(p.x + local.x, p.y + local.y, p.z + local.z);
			}
			set
			{
				Vector3 p = parentTransform == null ? new Vector3(0, 0, 0) : parentTransform.position;
				local = new Vector3(value.x - p.x, value.y - p.y, value.z - p.z);
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// Keeps the world position, as Unity's SetParent does by default.
		public void SetParent(Transform newParent)
		{
			SetParent(newParent, true);
		}

		internal void SetParent(Transform newParent, bool keepWorld)
		{
			Vector3 world = position;
			Siblings().Remove(this);
			parentTransform = newParent;
			Siblings().Add(this);
			if (keepWorld) position = world;
		}

		public void SetAsFirstSibling()
		{
			Siblings().Remove(this);
			Siblings().Insert(0, this);
		}

		public void SetAsLastSibling()
		{
			Siblings().Remove(this);
			Siblings().Add(this);
		}

		List<Transform> Siblings()
		{
			return parentTransform == null ? Engine.roots : parentTransform.children;
		}
	}

	/// <summary>
	/// Every GameObject has one. The size is in canvas pixels, Engine.PixelsPerUnit to a world unit.
	/// </summary>
	public class RectTransform : Transform
	{
		public enum Axis { Horizontal, Vertical }

		public Rect rect
		{
			get { return new Rect(-size.x / 2, -size.y / 2, size.x, size.y); }
		}

		public void SetSizeWithCurrentAnchors(Axis axis, float value)
		{
			if (axis == Axis.Horizontal) size.x = value;
			else size.y = value;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
}
