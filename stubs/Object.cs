// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts call, written for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object exists)
		{
			return !ReferenceEquals(exists, null) && !exists.destroyed;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = Clone(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map)
				if (pair.Value is MonoBehaviour)
					Repoint(pair.Value, map);
			return map[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			map[source.transform] = copy.transform;
			foreach (var component in source.components)
			{
				if (component is Transform)
					continue;
				var twin = (Component)component.MemberwiseClone();
				twin.gameObject = copy;
				if (twin is MonoBehaviour behaviour)
					behaviour.started = false;
				copy.components.Add(twin);
				map[component] = twin;
			}
			foreach (var child in source.transform.children.ToArray())
				Clone(child.gameObject, copy.transform, map);
			return copy;
		}

		static void Repoint(Object twin, Dictionary<Object, Object> map)
		{
			for (var type = twin.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var value = field.GetValue(twin);
					if (value is Object target && map.TryGetValue(target, out var inside))
						field.SetValue(twin, inside);
					else if (value is Object[] array)
					{
						array = (Object[])array.Clone();
						for (int i = 0; i < array.Length; i++)
							if (array[i] != null && map.TryGetValue(array[i], out inside))
								array[i] = inside;
						field.SetValue(twin, array);
					}
				}
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.destroys.Add((obj, Time.time + t));
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		internal bool live { get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.live); } }

		/// <summary>
		/// This stub only sets the flag, while Unity's SetActive also calls OnEnable or OnDisable
		/// on the object's enabled behaviours.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		/// <summary>
		/// This stub calls neither Awake nor OnEnable on the new component, while Unity's
		/// AddComponent calls them at once on an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (field.GetValue(component) != null)
					continue;
				else if (field.FieldType == typeof(GUIStyle))
					field.SetValue(component, new GUIStyle());
				else if (field.FieldType.IsArray)
					field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
			components.Add(component);
			return component;
		}

		public Animation animation { get { return GetComponent<Animation>(); } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>
		/// In this stub, a name containing '/' matches only an object whose own name holds it,
		/// while Unity walks such a name as a hierarchy path.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.live);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public sealed class Coroutine
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Routine { owner = this, body = routine });
			return new Coroutine();
		}

		public Coroutine StartCoroutine(string methodName)
		{
			Engine.Resume(new Engine.Routine { owner = this, body = (IEnumerator)Engine.Call(this, methodName), method = methodName });
			return new Coroutine();
		}

		public void StopCoroutine(string methodName)
		{
			Engine.Stop(this, methodName);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Time.time + time));
		}

		/// <summary>
		/// This stub writes the message to standard output, while Unity's print logs it through
		/// Debug.Log.
		/// </summary>
		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Keeps the world place, as Unity's parent setter does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				var place = position;
				var turn = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = place;
				rotation = turn;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public Transform Find(string name)
		{
			var found = this;
			foreach (var part in name.Split('/'))
				if ((found = found.children.Find(c => c.name == part)) == null)
					break;
			return found;
		}
	}
}
