// A plain stand-in for the Unity engine, not Unity: scene objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;
		internal bool destroyed;

		public virtual string name { get => this.objectName; set => this.objectName = value; }

		// A destroyed object compares equal to null and converts to false.
		private static bool Missing(Object o) => o is null || o.destroyed;
		public static implicit operator bool(Object o) => !Missing(o);
		public static bool operator ==(Object a, Object b) => Missing(a) ? Missing(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o && this == o;
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Removal is immediate here and only GameObjects are accepted, while Unity waits until the
		/// frame ends and can also destroy a single component.
		/// </summary>
		public static void Destroy(Object obj) => ((GameObject) obj).Remove();
		// Clones the original's components onto a new GameObject at the position.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component {
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Children are not copied here, unlike Unity, which clones the whole hierarchy.
			foreach (Component component in original.gameObject.components.Where(c => !(c is Transform))) {
				copy.Attach(component.Clone());
			}
			return copy.GetComponent<T>();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			this.transform = this.AddComponent<Transform>();
			FrameLoop.scene.Add(this);
		}
		public void SetActive(bool value) => this.activeSelf = value;
		public T AddComponent<T>() where T : Component, new() => (T) this.Attach(new T());
		internal Component Attach(Component component) {
			component.gameObject = this;
			this.components.Add(component);
			return component;
		}
		public T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => this.components.FirstOrDefault(type.IsInstanceOfType);
		// Calls the method of that name on each behaviour here; one that returns IEnumerator runs as a coroutine.
		public void SendMessage(string methodName, object value) {
			foreach (MonoBehaviour behaviour in this.components.OfType<MonoBehaviour>().ToList()) {
				FrameLoop.Call(behaviour, methodName, value);
			}
		}
		public static GameObject FindWithTag(string tag) => FrameLoop.scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);
		// Takes the object and its children out of the scene.
		internal void Remove() {
			this.destroyed = true;
			this.components.ForEach(c => c.destroyed = true);
			FrameLoop.scene.Remove(this);
			foreach (Transform child in this.transform.children.ToList()) {
				child.gameObject.Remove();
			}
			this.transform.parent = null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => this.gameObject.transform;
		public override string name { get => this.gameObject.name; set => this.gameObject.name = value; }
		public T GetComponent<T>() => this.gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => this.gameObject.GetComponent(type);
		internal Component Clone() => (Component) this.MemberwiseClone();
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		// World position: setting a parent moves nothing.
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Transform parent {
			get => this.parentTransform;
			set {
				this.parentTransform?.children.Remove(this);
				this.parentTransform = value;
				value?.children.Add(this);
			}
		}
		public Transform GetChild(int index) => this.children[index];
	}

	public class MonoBehaviour : Component
	{
		// Runs the routine to its first yield now; the frame loop resumes it.
		public void StartCoroutine(IEnumerator routine) => FrameLoop.Resume(this, routine);
		public void Invoke(string methodName, float time) => FrameLoop.invokes.Add((this, methodName, Time.time + time));
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	public class HideInInspector : Attribute { }
}
