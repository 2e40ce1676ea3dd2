// Stand-in for the Unity engine's player loop. Not Unity API: the one class of the stand-in's own,
// through which a start registers the levels, loads one, runs frames with given touches and the
// back key, and reads what the last frame drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<Action> levels = new List<Action>();
		public static List<string> screen = new List<string>();
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(Object obj, float time)> destroys = new List<(Object, float)>();
		internal static List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static List<Routine> routines = new List<Routine>();
		static List<string> drawing = new List<string>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static long frame;
		internal static Touch[] touches = new Touch[0];
		internal static bool backKey;
		internal static int pendingLevel = -1;

		internal sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method;
			public float wake;
			public long frame;
		}

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static void Load(int level)
		{
			foreach (var o in objects.ToList())
				Kill(o);
			objects = new List<GameObject>();
			destroys.Clear();
			invokes.Clear();
			routines.Clear();
			Physics.ignored.Clear();
			pendingLevel = -1;
			Console.WriteLine("level " + level);
			levels[level]();
		}

		// One frame: physics, Start, Update, Invoke, coroutines, LateUpdate, OnGUI, destroys, level load.
		public static void Frame(Touch[] touchesNow, bool backKeyNow)
		{
			touches = touchesNow;
			backKey = backKeyNow;
			Physics.Step();
			foreach (var b in Behaviours())
				if (!b.started && Alive(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			Send("Update");
			foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
			{
				invokes.Remove(due);
				if (Alive(due.owner))
					Call(due.owner, due.method);
			}
			foreach (var r in routines.ToList())
				if (!r.owner || !r.owner.gameObject.live)
					routines.Remove(r);
				else if (r.frame < frame && r.wake <= Time.time)
				{
					routines.Remove(r);
					Resume(r);
				}
			Send("LateUpdate");
			drawing = new List<string>();
			Send("OnGUI");
			screen = drawing;
			foreach (var due in destroys.Where(d => d.time <= Time.time).ToList())
			{
				destroys.Remove(due);
				if (due.obj is GameObject go)
					Kill(go);
				else if (due.obj is Component c)
				{
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				}
			}
			if (pendingLevel >= 0)
				Load(pendingLevel);
			frame++;
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		// A snapshot of the components of a type on active objects, in scene order.
		internal static List<T> Live<T>()
		{
			return objects.Where(o => o.live).SelectMany(o => o.components).OfType<T>().ToList();
		}

		static bool Alive(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.live;
		}

		static void Send(string message)
		{
			foreach (var b in Behaviours())
				if (b.started && Alive(b))
					Call(b, message);
		}

		// Sends a message with an argument to every behaviour of an object, as OnCollisionEnter is sent.
		internal static void Send(GameObject target, string message, object argument)
		{
			foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
				Call(b, message, argument);
		}

		internal static object Call(MonoBehaviour b, string name, params object[] arguments)
		{
			var key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return null;
			try
			{
				return method.Invoke(b, method.GetParameters().Length == 0 ? null : arguments);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		// Runs a coroutine to its next yield, then parks it until the frame that it waits for.
		internal static void Resume(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return;
			}
			// Only WaitForSeconds delays a routine in this stub. Any other yielded value, a nested
			// Coroutine too, resumes it on the next frame, whereas Unity waits for that coroutine
			// to finish.
			r.wake = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			r.frame = frame;
			routines.Add(r);
		}

		internal static void Stop(MonoBehaviour owner, string method)
		{
			routines.RemoveAll(r => r.owner == owner && r.method == method);
		}

		/// <summary>
		/// No OnDisable or OnDestroy is sent here, unlike Unity.
		/// </summary>
		static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (var c in go.components)
				c.destroyed = true;
			objects.Remove(go);
			go.transform.parent?.children.Remove(go.transform);
			foreach (var child in go.transform.children.ToList())
				Kill(child.gameObject);
		}

		internal static void Draw(string kind, string what, Rect r)
		{
			drawing.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:0.##} {3:0.##} {4:0.##} {5:0.##}", kind, what, r.x, r.y, r.width, r.height));
		}
	}
}
