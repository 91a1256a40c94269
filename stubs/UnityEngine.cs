// A plain stand-in for the Unity engine, which can't be had here: only the members that the scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

	public class MonoBehaviour {
	}

	public class GameObject {

		static readonly List<GameObject> scene = new List<GameObject> ();
		readonly List<MonoBehaviour> components = new List<MonoBehaviour> ();
		public string name;

		public GameObject (string name)
		{
			this.name = name;
			scene.Add (this);
		}

		// The newest object of that name, so that a scene built again is found in place of the old one.
		public static GameObject Find (string name)
		{
			return scene.FindLast (o => o.name == name);
		}

		public T AddComponent<T> () where T : MonoBehaviour, new()
		{
			T component = new T ();
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : MonoBehaviour
		{
			return (T)components.Find (c => c is T);
		}

		// Runs the method of that name on each script of the object, private ones too, as the engine runs Start and OnGUI.
		public void SendMessage (string methodName)
		{
			foreach (MonoBehaviour component in components) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A name that no script has is skipped silently here; Unity by default logs an
				// error when a message finds no receiver.
				if (method != null)
					method.Invoke (component, null);
			}
		}
	}

	public static class PlayerPrefs {

		static readonly Dictionary<string, object> saved = new Dictionary<string, object> ();

		public static int GetInt (string key)
		{
			return saved.TryGetValue (key, out object value) && value is int number ? number : 0;
		}

		public static void SetInt (string key, int value)
		{
			saved[key] = value;
		}

		public static string GetString (string key)
		{
			return saved.TryGetValue (key, out object value) && value is string text ? text : string.Empty;
		}

		public static void SetString (string key, string value)
		{
			saved[key] = value;
		}

		public static void DeleteAll ()
		{
			saved.Clear ();
		}
	}

	public static class Social {

		public static ISocialPlatform Active;

		public static ILocalUser localUser {
			get { return Active.localUser; }
		}

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress (achievementID, progress, callback);
		}

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			Active.ReportScore (score, board, callback);
		}

		public static void ShowAchievementsUI ()
		{
			Active.ShowAchievementsUI ();
		}

		public static void ShowLeaderboardUI ()
		{
			Active.ShowLeaderboardUI ();
		}
	}

	public struct Rect {

		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Screen {

		/// <summary>
		/// Fixed at 800 by 600 here; Unity gives the size of the real window.
		/// </summary>
		public const int width = 800;
		public const int height = 600;
	}

	public class GUIStyle {
	}

	public class GUISkin {

		public GUIStyle[] customStyles;
	}

	public static class GUI {

		// The point that the player clicked in this frame, set by the host before OnGUI; null in a frame with no click.
		public static (float x, float y)? click;

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			return click is (float x, float y) && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}
}

namespace UnityEngine.SocialPlatforms {

	public interface ILocalUser {

		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform {

		ILocalUser localUser { get; }
		void ReportProgress (string achievementID, double progress, Action<bool> callback);
		void ReportScore (long score, string board, Action<bool> callback);
		void ShowAchievementsUI ();
		void ShowLeaderboardUI ();
	}
}
