// Stand-in for the Unity engine, which cannot run here: objects, components and the scene's
// hierarchy, with only the members the game calls. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;
		internal bool destroyed;

		public string name
		{
			get => this is Component c ? c.gameObject.name : objectName;
			set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// The first component of type T on an active object of the scene.
		/// </summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in PlayerLoop.objects)
				if (go.activeInHierarchy && go.GetComponent<T>() is T found)
					return found;
			return null;
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform)
					Destroy(child.gameObject);
				foreach (Component c in go.components.ToArray())
					Destroy(c);
				go.transform.parent = null;
				go.destroyed = true;
				PlayerLoop.objects.Remove(go);
			}
			else if (obj is Component component)
			{
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				if (component is MonoBehaviour behaviour)
					PlayerLoop.behaviours.Remove(behaviour);
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Transform transform { get; }

		/// <summary>
		/// A RectTransform among the components takes the place of the Transform, as in Unity.
		/// </summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)AddComponent(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform));
			PlayerLoop.objects.Add(this);
			foreach (Type type in components)
				if (type != typeof(RectTransform))
					AddComponent(type);
		}

		public static GameObject Find(string name) => PlayerLoop.objects.Find(go => go.activeInHierarchy && go.name == name);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				PlayerLoop.behaviours.Add(behaviour);
				if (activeInHierarchy)
					PlayerLoop.Wake(behaviour);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default;
		}

		public T[] GetComponents<T>() => components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();

		/// <summary>
		/// The components of type T on this object and its children, active ones only.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			if (activeInHierarchy)
			{
				found.AddRange(GetComponents<T>());
				foreach (Transform child in transform)
					found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		/// <summary>
		/// Activating an object wakes its behaviours and those of its children that have not woken.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (activeInHierarchy)
				WakeAll();
		}

		internal void WakeAll()
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour behaviour)
					PlayerLoop.Wake(behaviour);
			foreach (Transform child in transform)
				if (child.gameObject.activeSelf)
					child.gameObject.WakeAll();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
	}

	/// <summary>
	/// Receives Awake, Start and Update from PlayerLoop.
	/// </summary>
	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
	}

	public class ScriptableObject : Object
	{
	}

	/// <summary>
	/// Positions add up along the hierarchy without rotation or scale; angles read back in [0, 360).
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();
		private Vector3 eulerAngles;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localEulerAngles
		{
			get => new Vector3(Normal(eulerAngles.x), Normal(eulerAngles.y), Normal(eulerAngles.z));
			set => eulerAngles = value;
		}
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		private static float Normal(float angle) => (angle % 360f + 360f) % 360f;
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }
		public Vector2 sizeDelta { get; set; }
	}
}
