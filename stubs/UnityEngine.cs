// Stand-in for the game engine that loads the scripts in src/: the objects, components and
// services that src/ calls, each doing its work on the objects it is given. It is not the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661 // == follows the engine: a destroyed object equals null
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>Copies the original's object with its components and children, places the copy and returns the copy of the original.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (!original)
				throw new ArgumentException("The Object you want to instantiate is null.");
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copies = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(null, copies);
			copy.name += "(Clone)";
			foreach (var component in copies.Values.OfType<Component>())
				component.Relink(copies);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copies[original];
		}

		/// <summary>Carried out at the end of the frame.</summary>
		public static void Destroy(Object obj) => Engine.doomed.Add(obj);

		/// <summary>
		/// Only components are searched, so asking for GameObject finds nothing here, unlike Unity.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type) => Engine.Live<Component>().Where(type.IsInstanceOfType).ToArray();
	}
#pragma warning restore CS0660, CS0661

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool asset;
		public string tag = "Untagged";
		public bool active = true;

		/// <summary>A new object is part of the scene; Engine.Prefab makes one that is not.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();

		public T AddComponent<T>() where T : Component, new()
		{
			// Nothing runs on adding, unlike Unity, which calls Awake at once; scripts here first
			// run at the next Engine.Frame.
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		/// <summary>An active object by name, or by a path such as "/Parent/Child" ("/" first: from a root).</summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			return Engine.Live().FirstOrDefault(o => Matches(o.transform, path, path.Length - 1));
		}

		static bool Matches(Transform t, string[] path, int i) => path[i] == ""
			? t is null
			: t is not null && t.gameObject.name == path[i] && (i == 0 || Matches(t.parent, path, i - 1));

		/// <summary>
		/// Any tag is accepted and an unknown one gives null in this stub, unlike Unity, which
		/// throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(o => o.tag == tag).ToArray();

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(name) { tag = tag, active = active };
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			copy.transform.parent = parent;
			foreach (var component in components.Skip(1))
			{
				var clone = component.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (var child in transform.children.ToList())
				child.gameObject.Copy(copy.transform, copies);
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public GUIText guiText => gameObject.guiText;
		public GUITexture guiTexture => gameObject.guiTexture;
		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public Animation animation => gameObject.animation;

		internal virtual Component Clone()
		{
			var clone = (Component)MemberwiseClone();
			clone.started = false;
			return clone;
		}

		/// <summary>Points the copy's fields at the copies of what they pointed at; arrays are copied too.</summary>
		internal void Relink(Dictionary<Object, Object> copies)
		{
			for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
				foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(this);
					if (value is Array array)
					{
						array = (Array)array.Clone();
						for (int i = 0; i < array.Length; i++)
							if (array.GetValue(i) is Object item && copies.TryGetValue(item, out var itemCopy))
								array.SetValue(itemCopy, i);
						field.SetValue(this, array);
					}
					else if (value is Object obj && copies.TryGetValue(obj, out var copy))
						field.SetValue(this, copy);
				}
		}
	}

	public class Transform : Component
	{
		Vector3 _position;
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// Rotation is a plain field: turning a transform leaves its children's positions and
		/// rotations alone, unlike Unity.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Moving a transform carries its children along.</summary>
		public Vector3 position
		{
			get => _position;
			set
			{
				Vector3 delta = value - _position;
				_position = value;
				foreach (var child in children)
					child.position += delta;
			}
		}

		public Transform parent
		{
			get => _parent;
			set
			{
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
			}
		}

		public Transform root => _parent is null ? this : _parent.root;

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
		public void Rotate(Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler(eulerAngles);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Console.WriteLine(message);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class Texture : Object
	{
	}

	public class Material
	{
		internal Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Color color = new Color(1, 1, 1, 1);

		public void SetTexture(string propertyName, Texture texture) => textures[propertyName] = texture;
		public Texture GetTexture(string propertyName) => textures.TryGetValue(propertyName, out var texture) ? texture : null;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Clone()
		{
			var clone = (Renderer)base.Clone();
			clone.material = new Material { color = material.color, textures = new Dictionary<string, Texture>(material.textures) };
			return clone;
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>The engine moves the object by this each frame.</summary>
		public Vector3 velocity;
	}

	/// <summary>The collider that Physics.CheckSphere and OnCollisionEnter see.</summary>
	public class SphereCollider : Component
	{
		/// <summary>
		/// The radius is used in world units, ignoring localScale, unlike Unity, which scales it.
		/// </summary>
		public float radius = 0.5f;
	}

	public class Collision
	{
		internal Collision(GameObject other) { gameObject = other; }

		public GameObject gameObject { get; }
	}

	public class AnimationState
	{
		public float time;
		public float speed = 1;
	}

	/// <summary>One clip plays at a time; its time runs on by its speed each frame.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		/// <summary>
		/// An unknown clip name makes a new state here, unlike Unity, which gives null.
		/// </summary>
		public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();

		/// <summary>Playing the clip that already plays does not rewind it.</summary>
		public void Play(string animation)
		{
			if (playing != animation)
				this[animation].time = 0;
			playing = animation;
		}

		/// <summary>
		/// Switches at once; Unity fades the clips over time.
		/// </summary>
		public void CrossFade(string animation) => Play(animation);

		public void Stop(string name)
		{
			if (playing != name)
				return;
			playing = null;
			this[name].time = 0;
		}

		public bool IsPlaying(string name) => playing == name;

		internal void Advance(float deltaTime)
		{
			if (playing != null)
				this[playing].time += deltaTime * this[playing].speed;
		}

		internal override Component Clone()
		{
			var clone = (Animation)base.Clone();
			clone.states = states.ToDictionary(s => s.Key, s => new AnimationState { time = s.Value.time, speed = s.Value.speed });
			return clone;
		}
	}

	/// <summary>A perspective camera; Camera.main is the first enabled one tagged "MainCamera".</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");

		/// <summary>Pixels from the bottom left; z is the distance in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float focal = Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360);
			return new Vector3(Screen.width / 2f + local.x * focal / local.z, Screen.height / 2f + local.y * focal / local.z, local.z);
		}
	}

	public class GUIStyle
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public enum KeyCode
	{
		Escape,
		L,
		U
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) => Engine.Labels.Add((position, text));
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes, where Unity reports the real screen.
		/// </summary>
		public static int width = 640, height = 480;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		/// <summary>
		/// NextDouble never returns 1, while Unity's value includes 1.
		/// </summary>
		public static float value => (float)source.NextDouble();
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.KeysDown.Contains(key);
		/// <summary>
		/// An unknown key name gives false here, unlike Unity, which throws.
		/// </summary>
		public static bool GetKey(string name) => Enum.TryParse(name, true, out KeyCode key) && (Engine.KeysDown.Contains(key) || Engine.KeysHeld.Contains(key));
		public static bool GetMouseButton(int button) => Engine.MouseButtons.Contains(button);
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>The scene is cleared and loadedLevel set at the end of the frame.</summary>
		public static void LoadLevel(int index) => Engine.levelToLoad = index;

		/// <summary>
		/// Only records the call; nothing quits.
		/// </summary>
		public static void Quit() => Engine.QuitCalled = true;
	}

	public static class Physics
	{
		public static bool CheckSphere(Vector3 position, float radius) =>
			Engine.Live<SphereCollider>().Any(c => Vector3.Distance(c.transform.position, position) < radius + c.radius);
	}
}
