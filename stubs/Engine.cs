// Stand-in for the engine's own part, which the example and the tests use in its place: the
// scene, the frame loop that sends the scripts their messages, and the input that a player gives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static int? levelToLoad;
		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
		static GameObject lastPointer;
		static bool wasPressed;

		/// <summary>Keys pressed this frame; cleared when the frame ends.</summary>
		public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> KeysHeld = new HashSet<KeyCode>();
		public static readonly HashSet<int> MouseButtons = new HashSet<int>();
		/// <summary>The object under the pointer.</summary>
		public static GameObject Pointer;
		public static bool QuitCalled;
		/// <summary>What GUI.Label drew this frame.</summary>
		public static readonly List<(Rect position, string text)> Labels = new List<(Rect, string)>();

		/// <summary>An object that plays no frames and is not found; only its instantiated copies are.</summary>
		public static GameObject Prefab(string name) => new GameObject(name) { asset = true };

		/// <summary>An empty scene at time 0 with nothing pressed.</summary>
		public static void Clear()
		{
			objects.Clear();
			doomed.Clear();
			touching.Clear();
			KeysDown.Clear();
			KeysHeld.Clear();
			MouseButtons.Clear();
			Labels.Clear();
			Pointer = lastPointer = null;
			wasPressed = QuitCalled = false;
			levelToLoad = null;
			Time.time = Time.deltaTime = 0;
			Application.loadedLevel = 0;
		}

		public static void Frame(float deltaTime = 0.02f)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Labels.Clear();
			var fresh = Behaviours().Where(b => !b.started).ToList();
			fresh.ForEach(b => b.started = true);
			Send(fresh, "Main");
			Send(fresh, "Start");
			// Bodies only drift by their velocity: no gravity, drag or forces act, unlike a Unity
			// Rigidbody, which falls under gravity by default.
			foreach (var body in Live<Rigidbody>())
				body.transform.position += body.velocity * deltaTime;
			Collide();
			Point();
			Send(Behaviours().Where(b => b.started), "Update");
			foreach (var animation in Live<Animation>())
				animation.Advance(deltaTime);
			Send(Behaviours().Where(b => b.started), "LateUpdate");
			Send(Behaviours().Where(b => b.started), "OnGUI");
			foreach (var obj in doomed)
				Remove(obj);
			doomed.Clear();
			if (levelToLoad != null)
			{
				objects.Clear();
				Application.loadedLevel = levelToLoad.Value;
				levelToLoad = null;
			}
			KeysDown.Clear();
		}

		internal static IEnumerable<GameObject> Live() => objects.Where(IsLive).ToList();
		internal static IEnumerable<T> Live<T>() => Live().SelectMany(o => o.components.OfType<T>()).ToList();
		static bool IsLive(GameObject o) => o && o.active && !o.transform.root.gameObject.asset;
		static IEnumerable<MonoBehaviour> Behaviours() => Live<MonoBehaviour>().Where(b => b.enabled).ToList();

		static void Send(IEnumerable<Component> targets, string message, params object[] args)
		{
			foreach (var target in targets)
			{
				var method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null);
				try
				{
					method?.Invoke(target, args);
				}
				catch (TargetInvocationException e)
				{
					Console.Error.WriteLine(e.InnerException);
				}
			}
		}

		static void SendTo(GameObject o, string message, params object[] args) =>
			Send(o.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList(), message, args);

		/// <summary>OnCollisionEnter to both objects when two colliders first overlap.</summary>
		static void Collide()
		{
			var colliders = Live<SphereCollider>().ToList();
			var now = new HashSet<(SphereCollider, SphereCollider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					SphereCollider a = colliders[i], b = colliders[j];
					// Any two overlapping spheres report a collision here, unlike Unity, which
					// sends OnCollisionEnter only when a non-kinematic Rigidbody takes part.
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					SendTo(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject));
					SendTo(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject));
				}
			touching = now;
		}

		/// <summary>OnMouseOver each frame, OnMouseExit on leaving, OnMouseDown when the left button goes down.</summary>
		static void Point()
		{
			// The caller sets Pointer directly, so an object without a collider still gets mouse
			// messages; Unity finds it by raycasting colliders.
			GameObject over = Pointer && IsLive(Pointer) ? Pointer : null;
			if (lastPointer && lastPointer != over)
				SendTo(lastPointer, "OnMouseExit");
			bool pressed = MouseButtons.Contains(0);
			if (over)
			{
				SendTo(over, "OnMouseOver");
				if (pressed && !wasPressed)
					SendTo(over, "OnMouseDown");
			}
			lastPointer = over;
			wasPressed = pressed;
		}

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component component)
				component.gameObject.components.Remove(component);
			if (obj is not GameObject gameObject)
				return;
			foreach (var component2 in gameObject.components)
				component2.destroyed = true;
			foreach (var child in gameObject.transform.children.ToList())
				Remove(child.gameObject);
			gameObject.transform.parent = null;
			objects.Remove(gameObject);
		}
	}
}
