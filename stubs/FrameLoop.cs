// A plain stand-in for the Unity engine, not Unity: the player's frame loop, time, input, randomness and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// What the Unity player does each frame: Awake once for each new behaviour, then Update,
	// due coroutines and invokes, then OnGUI.
	public static class FrameLoop
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		private static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
		private static readonly List<(MonoBehaviour owner, IEnumerator routine, float due, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
		internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();

		// Coroutines and invokes still waiting.
		public static int Pending => routines.Count + invokes.Count;

		public static void Step(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			// Awake comes at the next Step here, not inside AddComponent as in Unity.
			foreach (MonoBehaviour behaviour in Behaviours().Where(awoken.Add)) {
				Call(behaviour, "Awake", null);
			}
			foreach (MonoBehaviour behaviour in Behaviours()) {
				Call(behaviour, "Update", null);
			}
			foreach (var waiting in routines.Where(r => r.frame < Time.frameCount && r.due <= Time.time).ToList()) {
				routines.Remove(waiting);
				Resume(waiting.owner, waiting.routine);
			}
			foreach (var invoke in invokes.Where(i => i.due <= Time.time).ToList()) {
				invokes.Remove(invoke);
				Call(invoke.owner, invoke.method, null);
			}
			GUI.Clear();
			foreach (MonoBehaviour behaviour in Behaviours()) {
				Call(behaviour, "OnGUI", null);
			}
			Input.Clear();
		}

		private static List<MonoBehaviour> Behaviours() => scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		internal static void Call(MonoBehaviour behaviour, string methodName, object value) {
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (!behaviour || method == null) {
				return;
			}
			object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
			if (method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null) is IEnumerator routine) {
				Resume(behaviour, routine);
			}
		}

		// Runs a coroutine to its next yield; WaitForSeconds resumes it after that time, anything else next frame.
		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (owner && routine.MoveNext()) {
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), Time.frameCount));
			}
		}

		internal static void EndScene() {
			scene.ToList().ForEach(o => o.Remove());
			routines.Clear();
			invokes.Clear();
			awoken.Clear();
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		private static bool mouseDown;
		private static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount => touches.Length;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static Touch GetTouch(int index) => touches[index];

		// Presses the left mouse button at a screen point during the next frame.
		public static void Press(Vector3 position) {
			mousePosition = position;
			mouseDown = true;
		}
		// Puts one finger down at a screen point during the next frame.
		public static void Tap(Vector2 position) => touches = new[] { new Touch { position = position, phase = TouchPhase.Began } };

		internal static void Clear() {
			mouseDown = false;
			touches = new Touch[0];
		}
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Ended }

	public static class Random
	{
		private static System.Random generator = new System.Random();

		/// <summary>
		/// This never gives 1, unlike Unity's Random.value, whose range includes 1.
		/// </summary>
		public static float value => (float) generator.NextDouble();
		// The max is excluded.
		public static int Range(int min, int max) => generator.Next(min, max);
		public static void InitState(int seed) => generator = new System.Random(seed);
	}

	public static class Mathf
	{
		public static float MoveTowards(float current, float target, float maxDelta) =>
			Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static string loadedScene { get; private set; }

		// Ends the scene that runs: its objects, coroutines and invokes are gone.
		public static void LoadScene(string sceneName) {
			// The scene ends at once here. Unity's LoadScene takes effect in the next frame.
			FrameLoop.EndScene();
			loadedScene = sceneName;
		}
	}
}
