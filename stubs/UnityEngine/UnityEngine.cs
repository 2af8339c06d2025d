// A plain stand-in for the Unity engine: only the members that the game calls, and the engine's frame
// (GameObject.Frame) that a host drives, with Input.touching set while a finger touches the screen.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class SerializeField : Attribute
	{
	}

	public record struct Vector2(float x, float y);

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public static class Mathf
	{
		public static float Abs(float value) => Math.Abs(value);

		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public static class Time
	{
		public static float timeScale = 1f;

		/// <summary>
		/// Fixed at timeScale/60 per frame here, unlike Unity, which measures the real frame time.
		/// </summary>
		public static float deltaTime => timeScale / 60f;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool touching;
		internal static bool touchedLastFrame;

		public static bool GetMouseButton(int button) => touching;

		public static bool GetMouseButtonDown(int button) => touching && !touchedLastFrame;
	}

	public static class Screen
	{
		public static int width = 640, height = 960;
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
	}

	public class Transform
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine)
		{
			// Every yielded value, even a wait object, counts here as one frame, unlike Unity.
			if (routine.MoveNext())
			{
				GameObject.routines.Add(routine);
			}
		}
	}

	public class Camera : Component
	{
		public static Camera main;

		public Vector3 ScreenToWorldPoint(Vector3 point) => transform.position + new Vector3(point.x - Screen.width / 2f, point.y - Screen.height / 2f, point.z);
	}

	public class GameObject
	{
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<IEnumerator> routines = new List<IEnumerator>();
		private static int awakened;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform = new Transform();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				behaviours.Add(behaviour);
			}
			return component;
		}

		public static void Frame()
		{
			for (; awakened < behaviours.Count; awakened++)
			{
				Call(behaviours[awakened], "Awake");
			}
			foreach (var behaviour in behaviours.ToArray())
			{
				Call(behaviour, "Update");
			}
			routines.RemoveAll(routine => !routine.MoveNext());
			Input.touchedLastFrame = Input.touching;
		}

		private static void Call(MonoBehaviour behaviour, string name)
		{
			// Only non-public Awake and Update methods are found here, unlike Unity, which calls
			// them whatever their access.
			behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, null);
		}
	}
}
