// Stand-in for the Unity engine (not the engine itself): scene objects, components and scripts,
// with only the members that the game's scripts call. Host.cs runs them frame by frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		public virtual string name { get { return ownName; } set { ownName = value; } }

		/// <summary>Clones the GameObject of original with its components, children and field values,
		/// and returns the clone's counterpart of original.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = source.Clone(null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			if (clone.activeInHierarchy)
				Host.Wake(clone.transform);
			return original is GameObject ? clone : clone.components[source.components.IndexOf((Component)original)];
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.roots.Add(transform);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>As Unity's serializer does, a new script's null public GUIStyle fields get a new GUIStyle.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			foreach (var field in typeof(T).GetFields())
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
					field.SetValue(component, new GUIStyle());
			return (T)Add(component);
		}

		Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Finds an active object of the loaded level by name.</summary>
		public static GameObject Find(string name)
		{
			// Matches the name only; Unity's GameObject.Find also accepts a path such as "a/b".
			return Host.Objects().FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			// Deactivating calls nothing here, unlike Unity, which sends OnDisable.
			if (!was && activeInHierarchy && Host.Live)
				Host.Wake(transform);
		}

		public void SendMessage(string methodName, object value = null)
		{
			// A message no script handles is silently dropped here; Unity's default SendMessage
			// logs an error when nothing receives it.
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				Host.Invoke(script, methodName, value);
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.activeSelf = activeSelf;
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			foreach (var component in components.Skip(1))
				copy.Add(component.Copy());
			foreach (var child in transform.children.ToList())
				child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public bool active { get { return gameObject.activeSelf; } set { gameObject.SetActive(value); } }

		public Component GetComponent(string type)
		{
			return gameObject.components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Copy()
		{
			// Shallow copy: fields keep pointing at the original's objects, where Unity's
			// Instantiate remaps references inside the cloned hierarchy to the clones.
			return (Component)MemberwiseClone();
		}
	}

	public enum Space { World, Self }

	/// <summary>A child keeps its offset from its parent; rotation is the object's own.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				(parentTransform == null ? Host.roots : parentTransform.children).Remove(this);
				// Keeps localPosition, so the world position becomes the new parent's position
				// plus that value; Unity's parent setter keeps the world position instead.
				parentTransform = value;
				(value == null ? Host.roots : value.children).Add(this);
			}
		}

		/// <summary>Finds a child by name or by a path such as "a/b".</summary>
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (var part in path.Split('/'))
				found = found == null ? null : found.children.FirstOrDefault(c => c.name == part);
			return found;
		}

		public Transform FindChild(string path)
		{
			return Find(path);
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(eulerAngles) : Quaternion.Euler(eulerAngles) * rotation;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Host.Run(this, routine);
		}

		/// <summary>Runs the named method as a coroutine; a void method named so is simply called.</summary>
		public void StartCoroutine(string methodName, object value = null)
		{
			Host.Invoke(this, methodName, value);
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	/// <summary>Moved each frame by Host: position += velocity × dt, driven by the WheelColliders below it.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public float mass = 1;
	}

	public class Collider : Component { }

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, radius = 0.5f;
		public float rpm { get; internal set; }
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Collider thisCollider, otherCollider;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public float pitch = 1;
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip)
		{
			// Only prints the clip's name; Unity plays it.
			Host.Print("PlayOneShot " + (clip == null ? "none" : clip.name));
		}
	}

	public class Material
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string propertyName, float value)
		{
			floats[propertyName] = value;
		}

		public float GetFloat(string propertyName)
		{
			float value;
			return floats.TryGetValue(propertyName, out value) ? value : 0;
		}
	}

	public class Renderer : Component
	{
		/// <summary>
		/// One Material per Renderer, and Instantiate's shallow copy shares it with the clone; in
		/// Unity, reading renderer.material gives each renderer its own instance.
		/// </summary>
		public Material material = new Material();
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }
}
