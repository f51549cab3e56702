// Stand-in for the Unity engine (UnityEngine): objects, game objects, components, behaviours and
// transforms, with only the members the game's scripts and its host call. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object tests false and equals null.
		public static implicit operator bool (Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			if (!a || !b)
			{
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Clones a game object with its children and components, at a new place, and wakes the
		/// clone's behaviours.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Only a game object can be cloned here: a component passed in throws
			// InvalidCastException, whereas Unity clones the component's whole object.
			GameObject clone = ((GameObject)original).Clone(null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (MonoBehaviour behaviour in clone.GetComponentsInChildren<MonoBehaviour>(true))
			{
				behaviour.Call("Awake");
			}
			return clone;
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj)
		{
			Engine.toDestroy.Add(obj);
		}

		internal virtual void DestroyNow ()
		{
			destroyed = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public readonly Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find (string name)
		{
			// Names are matched whole. Unity treats a name that contains '/' as a path through the
			// hierarchy.
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public void SetActiveRecursively (bool state)
		{
			active = state;
			foreach (Transform child in transform.children)
			{
				child.gameObject.SetActiveRecursively(state);
			}
		}

		/// <summary>
		/// A new behaviour's public GUIStyle fields start as new styles, as Unity's serializer
		/// leaves them. Outside scene building, its Awake runs at once.
		/// </summary>
		public Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			foreach (FieldInfo field in type.GetFields())
			{
				if (field.FieldType == typeof(GUIStyle))
				{
					field.SetValue(component, new GUIStyle());
				}
			}
			// Awake runs here whether or not the object is active. Unity holds it back until an
			// inactive object is activated.
			if (component is MonoBehaviour && !Engine.building)
			{
				((MonoBehaviour)component).Call("Awake");
			}
			return component;
		}

		public Component AddComponent (string className)
		{
			// Type.GetType with no assembly name searches only this assembly and the core library,
			// and only under UnityEngine, so script class names that Unity would resolve give null
			// here.
			return AddComponent(Type.GetType("UnityEngine." + className));
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent (Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public T[] GetComponents<T> () where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T)
				{
					found.Add((T)c);
				}
			}
			return found.ToArray();
		}

		// Those of inactive objects only with includeInactive.
		public T[] GetComponentsInChildren<T> (bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			if (includeInactive || activeInHierarchy)
			{
				found.AddRange(GetComponents<T>());
				foreach (Transform child in transform.children)
				{
					found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// Calls the named method, public or private, on each behaviour of this object that has it.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			// With no behaviour having the method, nothing happens here. Unity's default option
			// instead logs an error that the message has no receiver.
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
			{
				behaviour.Call(methodName, value);
			}
		}

		internal GameObject Clone (Transform parent)
		{
			GameObject clone = new GameObject(parent == null ? name + "(Clone)" : name);
			clone.tag = tag;
			clone.active = active;
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (!(c is Transform))
				{
					Component copy = c.Copy();
					copy.gameObject = clone;
					clone.components.Add(copy);
				}
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Clone(clone.transform);
			}
			return clone;
		}

		internal override void DestroyNow ()
		{
			base.DestroyNow();
			Engine.objects.Remove(this);
			foreach (Component c in components)
			{
				c.destroyed = true;
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.DestroyNow();
			}
			if (transform.parent != null)
			{
				transform.parent.children.Remove(transform);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public string tag { get { return gameObject.tag; } }

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent(type);
		}

		public Component GetComponent (string className)
		{
			return gameObject.GetComponent(Type.GetType("UnityEngine." + className));
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T> () where T : Component
		{
			return gameObject.GetComponents<T>();
		}

		public Component[] GetComponentsInChildren (Type type)
		{
			return Array.FindAll(gameObject.GetComponentsInChildren<Component>(false), c => type.IsInstanceOfType(c));
		}

		internal virtual Component Copy ()
		{
			return (Component)MemberwiseClone();
		}

		internal override void DestroyNow ()
		{
			base.DestroyNow();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print (object message)
		{
			Debug.Log(message);
		}

		// The delays run on game time, so they stretch while Time.timeScale is below 1.
		public void Invoke (string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invocations.Add(new Engine.Invocation { behaviour = this, method = methodName, due = Engine.time + time, repeatRate = repeatRate });
		}

		public bool IsInvoking (string methodName)
		{
			return Engine.invocations.Exists(invocation => invocation.behaviour == this && invocation.method == methodName);
		}

		internal override Component Copy ()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}

		/// <summary>
		/// Calls a lifecycle or named method, public or private, if the script has one.
		/// </summary>
		internal void Call (string methodName, params object[] arguments)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				try
				{
					method.Invoke(this, method.GetParameters().Length == 0 ? null : arguments);
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}
	}

	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		/// <summary>
		/// A new parent keeps the world position and rotation, as in Unity.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 keptPosition = position;
				Quaternion keptRotation = rotation;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				// Only the world position and rotation are restored. localScale stays as it was,
				// whereas Unity also adjusts it to keep the world scale.
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.localToWorldMatrix.MultiplyPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.worldToLocalMatrix.MultiplyPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(localPosition, localRotation, localScale);
				return parent == null ? local : parent.localToWorldMatrix * local;
			}
		}

		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				Vector3 s = localScale;
				Matrix4x4 local = Matrix4x4.Scale(new Vector3(1 / s.x, 1 / s.y, 1 / s.z)) * Matrix4x4.Rotate(Quaternion.Inverse(localRotation)) * Matrix4x4.Translate(-localPosition);
				return parent == null ? local : local * parent.worldToLocalMatrix;
			}
		}

		public void Rotate (Vector3 eulerAngles)
		{
			Rotate(eulerAngles, Space.Self);
		}

		public void Rotate (Vector3 eulerAngles, Space relativeTo)
		{
			if (relativeTo == Space.Self)
			{
				localRotation = localRotation * Quaternion.Euler(eulerAngles);
			}
			else
			{
				rotation = Quaternion.Euler(eulerAngles) * rotation;
			}
		}

		public void Translate (Vector3 translation)
		{
			Translate(translation, Space.Self);
		}

		public void Translate (Vector3 translation, Space relativeTo)
		{
			position = position + (relativeTo == Space.Self ? rotation * translation : translation);
		}
	}
}
