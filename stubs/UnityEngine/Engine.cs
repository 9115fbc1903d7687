// Stand-in for the Unity engine's run time (not Unity): the scene of named objects, built from the inspector
// data file, and the frame loop that calls Start, Update, Invoke, coroutines and messages by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer { public MonoBehaviour target; public string method; public float at, repeat; }

		internal static List<GameObject> objects = new List<GameObject>();
		static Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>>();
		internal static List<Timer> timers = new List<Timer>();
		internal static List<(MonoBehaviour owner, Coroutine routine)> coroutines = new List<(MonoBehaviour, Coroutine)>();
		internal static int sceneToLoad = -1;
		static List<string[]> inspector = new List<string[]>();
		// The inspector's field values by object and component type, read once a load.
		static Dictionary<(string obj, string type), List<string[]>> values = new Dictionary<(string, string), List<string[]>>();
		static Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// <summary>src/Assets: the inspector data (Inspector.txt) and Resources/ are read from there.</summary>
		public static string AssetsFolder;
		/// <summary>Requests of the host (OpenURL, ExternalEval, ExternalCall, Quit) and the engine's errors.</summary>
		public static Action<string> Host = s => { };
		public static Action<string> Log = s => { };
		public static bool QuitRequested;
		public static float FrameTime = 0.05f;
		public static IEnumerable<GameObject> Objects => objects.ToList();

		internal static void Request(string what) => Host(what);

		internal static GameObject Find(string name) => byName.TryGetValue(name, out var named) && named.Count > 0
			? named.FirstOrDefault(o => o.activeInHierarchy) ?? named[0] : new GameObject(name);

		internal static void Add(GameObject go)
		{
			objects.Add(go);
			if (!byName.TryGetValue(go.name, out var named)) byName[go.name] = named = new List<GameObject>();
			named.Add(go);
		}

		internal static void Remove(GameObject go)
		{
			objects.Remove(go);
			if (byName.TryGetValue(go.name, out var named)) named.Remove(go);
		}

		/// <summary>A start of the game: time from 0, then scene 0.</summary>
		public static void StartGame()
		{
			Time.time = 0;
			LoadScene();
		}

		/// <summary>Builds scene 0 from Inspector.txt: objects in file order (their start order), parents, tags, components and field values.</summary>
		public static void LoadScene()
		{
			objects.Clear(); byName.Clear(); timers.Clear(); coroutines.Clear(); sceneToLoad = -1;
			inspector = File.ReadAllLines(Path.Combine(AssetsFolder, "Inspector.txt"))
				.Where(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("//"))
				.SelectMany(Expand).Select(l => l.Split('|').Select(p => p.Trim()).ToArray()).ToList();
			// Inspector values: a line "| Type | field | value" under the object's line, or "* | Object | Type | field | value" anywhere.
			values.Clear();
			string current = null;
			foreach (var line in inspector)
			{
				if (line[0] != "" && line[0] != "*") { current = line[0]; continue; }
				var (obj, rest) = line[0] == "*" ? (line[1], line.Skip(2).ToArray()) : (current, line.Skip(1).ToArray());
				if (rest.Length < 3) continue;
				if (!values.TryGetValue((obj, rest[0]), out var fields)) values[(obj, rest[0])] = fields = new List<string[]>();
				fields.Add(rest);
			}
			foreach (var line in inspector.Where(l => l[0] != "" && l[0] != "*"))
			{
				var go = byName.TryGetValue(line[0], out var named) && named.Count > 0 ? named[^1] : new GameObject(line[0]);
				if (line.Length > 1 && line[1] != "") go.transform.SetParent(Find(line[1]).transform);
				if (line.Length > 2 && line[2] != "") go.tag = line[2];
				foreach (var type in line.Skip(3).Where(t => t != "")) AddComponent(go, FindType(type));
			}
			// The children of "Resources" are prefabs: out of the scene, for Resources.Load and Instantiate.
			prefabs.Clear();
			foreach (Transform prefab in Find("Resources").transform) prefabs[prefab.gameObject.name] = prefab.gameObject;
			Out(Find("Resources"));
		}

		static void Out(GameObject go)
		{
			Remove(go);
			foreach (Transform child in go.transform) Out(child.gameObject);
		}

		/// <summary>A line naming a range, "Pompon{0..99}", stands for one line a number.</summary>
		static IEnumerable<string> Expand(string line)
		{
			var m = System.Text.RegularExpressions.Regex.Match(line, @"\{(\d+)\.\.(\d+)\}");
			if (!m.Success) return new[] { line };
			return Enumerable.Range(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value) - int.Parse(m.Groups[1].Value) + 1)
				.Select(i => line.Replace(m.Value, i.ToString()));
		}

		internal static GameObject Prefab(string name)
		{
			if (prefabs.TryGetValue(name, out var prefab)) return prefab;
			prefab = new GameObject(name);
			Remove(prefab);
			return prefab;
		}

		static Type FindType(string name) =>
			AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name) ?? a.GetType("UnityEngine." + name) ?? a.GetType("UnityEngine.UI." + name))
				.FirstOrDefault(t => t != null) ?? throw new ArgumentException("no component type " + name);

		internal static Component AddComponent(GameObject go, Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.owner = go;
			go.components.Add(c);
			foreach (var f in Fields(type))
			{
				if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
			if (values.TryGetValue((go.name, type.Name), out var lines))
				foreach (var rest in lines)
				{
					var field = Fields(type).FirstOrDefault(f => f.Name == rest[1]) ?? throw new ArgumentException(type.Name + " has no field " + rest[1]);
					field.SetValue(c, Parse(string.Join("|", rest.Skip(2)), field.FieldType));
				}
			return c;
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (var t = type; t != null && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || f.IsDefined(typeof(SerializeField))) yield return f;
		}

		static object Parse(string value, Type type)
		{
			if (type.IsArray)
			{
				var items = value == "" ? new string[0] : value.Split(',');
				var array = Array.CreateInstance(type.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++) array.SetValue(Parse(items[i].Trim(), type.GetElementType()), i);
				return array;
			}
			if (value.StartsWith("@"))
			{
				var go = Find(value.Substring(1));
				return type == typeof(GameObject) ? go : (object)go.components.FirstOrDefault(type.IsInstanceOfType) ?? AddComponent(go, type);
			}
			if (type.IsEnum) return Enum.Parse(type, value);
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		/// <summary>Instantiate: a copy of the object, its serialized field values and its children.</summary>
		internal static GameObject Clone(GameObject original, string name = null)
		{
			var copy = new GameObject(name ?? original.name + "(Clone)") { tag = original.tag };
			foreach (var c in original.components.Where(c => !(c is Transform)))
			{
				var added = AddComponent(copy, c.GetType());
				foreach (var f in Fields(c.GetType())) f.SetValue(added, f.GetValue(c));
			}
			foreach (Transform child in original.transform) Clone(child.gameObject, child.gameObject.name).transform.SetParent(copy.transform);
			return copy;
		}

		internal static void Destroy(Object obj)
		{
			if (!(obj is GameObject go)) { obj.destroyed = true; return; }
			foreach (Transform child in go.transform) Destroy(child.gameObject);
			go.destroyed = true;
			go.components.ForEach(c => c.destroyed = true);
			go.transform.SetParent(null);
			Remove(go);
		}

		internal static void Schedule(MonoBehaviour target, string method, float delay, float repeat) =>
			timers.Add(new Timer { target = target, method = method, at = Time.time + delay, repeat = repeat });

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { routine = routine };
			if (Step(owner, co)) coroutines.Add((owner, co));
			return co;
		}

		static bool Step(MonoBehaviour owner, Coroutine co)
		{
			if (!Safely(owner, "a coroutine", () => co.routine.MoveNext())) return false;
			co.wakeAt = Time.time + (co.routine.Current is WaitForSeconds w ? w.seconds : 0f);
			return true;
		}

		/// <summary>Calls a method by name on a behaviour, private ones included, as Unity's messages do.</summary>
		public static object Call(MonoBehaviour target, string method, object value = null)
		{
			var m = Methods(target, method).FirstOrDefault(x => x.GetParameters().Length == (value == null ? 0 : 1));
			if (m == null) throw new MissingMethodException(target.GetType().Name + " has no method " + method);
			object arg = value != null ? Convert.ChangeType(value, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) : null;
			try { return m.Invoke(target, value == null ? null : new[] { arg }); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}

		/// <summary>SendMessage: every behaviour of the object that has the method gets the call; false when none has it.</summary>
		public static bool SendMessage(GameObject go, string method, object value = null)
		{
			bool found = false;
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (Methods(b, method).Length == 0) continue;
				found = true;
				Safely(b, method, () => Call(b, method, value));
			}
			return found;
		}

		static bool Safely(MonoBehaviour b, string what, Func<object> call)
		{
			try { return !(call() is bool done) || done; }
			catch (Exception e) { Host("error: " + b.gameObject.name + "." + what + ": " + e.GetType().Name + ": " + e.Message); return false; }
		}

		/// <summary>The methods of that name of a behaviour's class, private ones included, looked up once a class.</summary>
		static MethodInfo[] Methods(MonoBehaviour b, string method)
		{
			if (!methods.TryGetValue((b.GetType(), method), out var found))
				methods[(b.GetType(), method)] = found = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == method).ToArray();
			return found;
		}

		static bool Has(MonoBehaviour b, string method) => Methods(b, method).Any(m => m.GetParameters().Length == 0);

		static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		/// <summary>Runs one frame: Start for new behaviours, Update, due Invokes and coroutines, then a scene load asked for.</summary>
		public static void Frame(float dt)
		{
			Input.NextFrame();
			Time.deltaTime = dt;
			Time.time += dt;
			StartNew();
			foreach (var b in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).Where(b => b.started && Live(b)).ToList())
				if (Live(b) && Has(b, "Update")) Safely(b, "Update", () => Call(b, "Update"));
			foreach (var t in timers.Where(t => t.at <= Time.time).OrderBy(t => t.at).ToList())
			{
				if (!timers.Contains(t)) continue;
				if (t.repeat < 0) timers.Remove(t); else t.at += Math.Max(t.repeat, dt);
				if (!t.target.destroyed) Safely(t.target, t.method, () => Call(t.target, t.method));
			}
			foreach (var (owner, co) in coroutines.ToList().Where(c => c.routine.wakeAt <= Time.time))
				if (owner.destroyed || !Step(owner, co)) coroutines.Remove((owner, co));
			if (sceneToLoad >= 0) { LoadScene(); StartNew(); }
		}

		/// <summary>Start once for each active behaviour that has not started, also those made while others start.</summary>
		public static void StartNew()
		{
			for (bool any = true; any;)
			{
				any = false;
				foreach (var b in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).Where(b => !b.started && Live(b)))
				{
					any = b.started = true;
					if (Has(b, "Start")) Safely(b, "Start", () => Call(b, "Start"));
				}
			}
		}
	}
}
