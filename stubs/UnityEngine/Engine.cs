// Stand-in for the Unity player loop (not a Unity class): the host calls Engine.Step once a frame.
// It runs the life cycle (Awake, OnEnable, Start, OnDisable, OnDestroy), FixedUpdate and the 2D
// physics step, Update, coroutines, Invoke timers, animation events, LateUpdate, visibility messages and the
// destruction of objects at the end of the frame, in Unity's order. It also clones objects for
// Instantiate and delivers messages for SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeTimer> invokes = new List<InvokeTimer>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static float fixedAccumulator;
		static int? levelToLoad;
		internal static int frame;

		// The host builds the scene of a level here; Application.LoadLevel asks for it at the end of the frame.
		public static Action<int> SceneLoader;
		// Application.Quit asks the host to stop.
		public static bool QuitRequested;

		// A prefab: kept out of the scene until instantiated (registered with Resources by the host).
		public static GameObject NewAsset(string name) { return new GameObject(name, true); }

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static List<GameObject> SceneObjects()
		{
			List<GameObject> l = new List<GameObject>();
			foreach (GameObject go in objects) if (!go.destroyed && !go.IsAssetPart) l.Add(go);
			return l;
		}
		internal static List<T> Live<T>() where T : Component
		{
			List<T> l = new List<T>();
			foreach (Component c in components) if (c is T && !c.destroyed && c.go.Live) l.Add((T)c);
			return l;
		}

		// ---------------------------------------------------------------- the frame
		public static void Step(float realDelta)
		{
			frame++;
			Time.frameCount = frame;
			Time.frameDelta = Mathf.Min(realDelta, 0.3333f) * Time.timeScale;
			Time.time += Time.frameDelta;
			RunStarts();
			fixedAccumulator += Time.frameDelta;
			int steps = 0;
			while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.inFixed = true;
				Each("FixedUpdate");
				Physics2D.Simulate(Time.fixedDeltaTime);
				Time.inFixed = false;
				Resume(Coroutine.Wait.FixedUpdate);
				// At most ten fixed steps run in one frame, and any time left over is dropped;
				// Unity instead bounds the fixed steps by its maximum allowed timestep and has no
				// step count.
				if (++steps >= 10) { fixedAccumulator = 0; break; }
			}
			RunStarts();
			Each("Update");
			Resume(Coroutine.Wait.Frame);
			RunInvokes();
			RunAnimationEvents();
			RunStarts();
			Each("LateUpdate");
			Renderer.UpdateVisibility();
			RunStarts();
			Resume(Coroutine.Wait.EndOfFrame);
			Input.EndFrame();
			RunDestroys();
			if (levelToLoad.HasValue)
			{
				int level = levelToLoad.Value;
				levelToLoad = null;
				UnloadScene(false);
				if (SceneLoader != null) SceneLoader(level);
			}
		}

		internal static void RequestLevel(int level) { levelToLoad = level; }

		// Destroys every scene object (Unity's scene change); with all, the DontDestroyOnLoad ones and
		// the prefabs too, and the clock starts again (a new start of the program, for tests).
		public static void UnloadScene(bool all)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && (all || (!go.keepOnLoad && !go.isAsset))) DestroyNow(go);
			if (!all) return;
			objects.Clear(); components.Clear(); pendingStart.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
			Resources.Clear();
			Physics2D.Clear();
			Input.Clear();
			frame = 0; fixedAccumulator = 0; levelToLoad = null; QuitRequested = false;
			Time.Reset();
			AudioListener.volume = 1f; AudioListener.pause = false;
		}

		// an inactive or disabled animator forgets its state, so its events stop there
		static void RunAnimationEvents()
		{
			foreach (Component c in components.ToArray())
			{
				if (c.destroyed) continue;
				if (c is Animator && ((Animator)c).events.Count > 0) ((Animator)c).clip.Fire((Animator)c, ((Animator)c).events);
				else if (c is Animation && ((Animation)c).events.Count > 0) ((Animation)c).clip.Fire((Animation)c, ((Animation)c).events);
			}
		}

		static void RunStarts()
		{
			while (true)
			{
				MonoBehaviour mb = pendingStart.Find(m => m.onEnabled && !m.destroyed);
				if (mb == null) return;
				pendingStart.Remove(mb);
				mb.started = true;
				object r = Call(mb, "Start", null, false);
				if (r is IEnumerator && !mb.destroyed) StartCoroutine(mb, (IEnumerator)r, null);
			}
		}

		static void Each(string method)
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || !mb.started || !mb.onEnabled || mb.destroyed) continue;
				Action a = mb.Hook(method);
				if (a == null) continue;
				try { a(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}

		// ---------------------------------------------------------------- life cycle
		internal static void Added(Component c)
		{
			components.Add(c);
			if (c is MonoBehaviour) Sync((MonoBehaviour)c);
		}

		internal static void Refresh(Behaviour b)
		{
			if (b is MonoBehaviour) Sync((MonoBehaviour)b);
			if (b is Collider2D && !b.isActiveAndEnabled) Physics2D.Forget((Collider2D)b);
		}

		internal static void Refresh(GameObject root)
		{
			List<Transform> tree = new List<Transform>();
			Subtree(root.transform, tree);
			foreach (Transform t in tree)
			{
				GameObject g = t.gameObject;
				foreach (Component c in g.components.ToArray())
				{
					if (c is Collider2D && !g.activeInHierarchy) Physics2D.Forget((Collider2D)c);
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed) continue;
					Sync(mb);
					if (!g.activeInHierarchy) StopCoroutines(mb, co => true);
				}
			}
		}

		static void Subtree(Transform t, List<Transform> into)
		{
			into.Add(t);
			foreach (Transform c in t.children.ToArray()) Subtree(c, into);
		}

		static void Sync(MonoBehaviour mb)
		{
			if (mb.destroyed) return;
			if (mb.go.Live && !mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake", null, false);
			}
			bool want = mb.go.Live && mb.enabled && !mb.destroyed;
			if (want && !mb.onEnabled)
			{
				mb.onEnabled = true;
				Call(mb, "OnEnable", null, false);
				if (!mb.started && !pendingStart.Contains(mb)) pendingStart.Add(mb);
			}
			else if (!want && mb.onEnabled)
			{
				mb.onEnabled = false;
				Call(mb, "OnDisable", null, false);
			}
		}

		// ---------------------------------------------------------------- destruction
		internal static void QueueDestroy(Object obj, float t) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
			{
				if (d.Value > Time.time && !d.Key.destroyed) continue;
				destroyQueue.Remove(d);
				if (!d.Key.destroyed) DestroyNow(d.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				List<Transform> tree = new List<Transform>();
				Subtree(go.transform, tree);
				foreach (Transform t in tree)
					foreach (Component c in t.gameObject.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).onEnabled) { ((MonoBehaviour)c).onEnabled = false; Call(c, "OnDisable", null, false); }
				foreach (Transform t in tree)
				{
					foreach (Component c in t.gameObject.components.ToArray()) DestroyComponent(c);
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
			}
			else if (comp != null)
			{
				if (comp is Transform) { Debug.LogError("Can't destroy Transform component of '" + comp.name + "'."); return; }
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null && mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable", null, false); }
				DestroyComponent(comp);
				comp.go.components.Remove(comp);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null && mb.awoken) Call(mb, "OnDestroy", null, false);
			c.destroyed = true;
			components.Remove(c);
			if ((object)mb != null) { StopCoroutines(mb, co => true); CancelInvokes(mb, null); pendingStart.Remove(mb); }
		}

		// ---------------------------------------------------------------- messages
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();

		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (methods.TryGetValue(key, out found)) return found;
			List<MethodInfo> l = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition && !l.Exists(o => o.GetBaseDefinition() == m.GetBaseDefinition())) l.Add(m);
			methods[key] = found = l.ToArray();
			return found;
		}

		static MethodInfo Pick(Type type, string name, object value, bool hasValue)
		{
			MethodInfo none = null;
			foreach (MethodInfo m in Methods(type, name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) { if (none == null) none = m; continue; }
				if (hasValue && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) return m;
			}
			return none;
		}

		// Calls a method of a component by name, as Unity's messages do; exceptions are logged.
		internal static object Call(Component target, string name, object value, bool hasValue)
		{
			MethodInfo m = Pick(target.GetType(), name, value, hasValue);
			if (m == null) return null;
			try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
		}

		internal static bool Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool any = false;
			if ((object)go != null && !go.destroyed)
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed || Pick(mb.GetType(), name, value, hasValue) == null) continue;
					any = true;
					object r = Call(mb, name, value, hasValue);
					if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r, null);
				}
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
			return any;
		}

		internal static Action Hook(this MonoBehaviour mb, string method)
		{
			if (mb.hooks == null) mb.hooks = new Dictionary<string, Action>();
			Action a;
			if (mb.hooks.TryGetValue(method, out a)) return a;
			MethodInfo m = Pick(mb.GetType(), method, null, false);
			if (m != null && m.GetParameters().Length == 0 && m.ReturnType == typeof(void)) a = (Action)Delegate.CreateDelegate(typeof(Action), mb, m);
			else if (m != null) a = () => Call(mb, method, null, false);
			mb.hooks[method] = a;
			return a;
		}

		// ---------------------------------------------------------------- coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.go.activeInHierarchy || owner.destroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner == (object)owner && which(co)) { co.done = true; coroutines.Remove(co); }
		}

		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Finish(co); return; }
				if (co.done) return;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { Finish(co); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.readyFrame = frame + 1;
				co.waitOn = y;
				if (y is WaitForSeconds) { co.wait = Coroutine.Wait.Seconds; co.until = Time.time + ((WaitForSeconds)y).seconds; }
				else if (y is WaitForFixedUpdate) co.wait = Coroutine.Wait.FixedUpdate;
				else if (y is WaitForEndOfFrame) co.wait = Coroutine.Wait.EndOfFrame;
				else if (y is Coroutine || y is AsyncOperation) co.wait = Coroutine.Wait.Other;
				else co.wait = Coroutine.Wait.Frame;
				return;
			}
		}

		static void Finish(Coroutine co) { co.done = true; coroutines.Remove(co); }

		static void Resume(Coroutine.Wait phase)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				bool ready;
				switch (co.wait)
				{
					case Coroutine.Wait.Frame: ready = phase == Coroutine.Wait.Frame && frame >= co.readyFrame; break;
					case Coroutine.Wait.Seconds: ready = phase == Coroutine.Wait.Frame && Time.time >= co.until && frame >= co.readyFrame; break;
					case Coroutine.Wait.Other:
						ready = phase == Coroutine.Wait.Frame && (co.waitOn is Coroutine ? ((Coroutine)co.waitOn).done : ((AsyncOperation)co.waitOn).isDone && frame >= co.readyFrame);
						break;
					default: ready = co.wait == phase; break;
				}
				if (ready) Advance(co);
			}
		}

		// ---------------------------------------------------------------- Invoke
		class InvokeTimer { public MonoBehaviour owner; public string method; public float time, repeat; public int frame; }

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
		{
			invokes.Add(new InvokeTimer { owner = owner, method = method, time = Time.time + delay, repeat = repeat, frame = frame });
		}
		internal static void CancelInvokes(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour owner, string method) { return invokes.Exists(i => i.owner == (object)owner && i.method == method); }

		static void RunInvokes()
		{
			foreach (InvokeTimer i in invokes.ToArray())
			{
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (Time.time < i.time || frame <= i.frame || !invokes.Contains(i)) continue;
				if (i.repeat > 0) i.time += i.repeat; else invokes.Remove(i);
				Call(i.owner, i.method, null, false);
			}
		}

		// ---------------------------------------------------------------- Instantiate
		static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();

		// The fields Unity serializes: public or [SerializeField], not static, readonly or [NonSerialized],
		// of a type Unity serializes.
		static FieldInfo[] Serialized(Type type)
		{
			FieldInfo[] found;
			if (serialized.TryGetValue(type, out found)) return found;
			List<FieldInfo> l = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType))
						l.Add(f);
			serialized[type] = found = l.ToArray();
			return found;
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Element(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Element(t.GetGenericArguments()[0]);
			if (t.IsValueType) return t.Namespace == "UnityEngine" || t.IsSerializable;
			return t.IsSerializable && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null;
		}
		static bool Element(Type t) { return !t.IsArray && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) && Serializable(t); }

		// A new component's serialized strings, lists, arrays and serializable classes are empty, not null.
		internal static void FillSerialized(object c)
		{
			foreach (FieldInfo f in Serialized(c.GetType()))
				if (f.GetValue(c) == null && !typeof(Object).IsAssignableFrom(f.FieldType))
					f.SetValue(c, Copy(null, f.FieldType, null));
		}

		static object Copy(object v, Type t, Dictionary<object, object> map)
		{
			if (typeof(Object).IsAssignableFrom(t))
			{
				object m;
				return v != null && map != null && map.TryGetValue(v, out m) ? m : v;
			}
			if (t == typeof(string)) return v ?? string.Empty;
			if (t.IsArray)
			{
				Array src = (Array)v;
				Type e = t.GetElementType();
				Array a = Array.CreateInstance(e, src == null ? 0 : src.Length);
				for (int i = 0; i < a.Length; i++) a.SetValue(Copy(src.GetValue(i), e, map), i);
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(t);
				Type e = t.GetGenericArguments()[0];
				if (v != null) foreach (object o in (IList)v) l.Add(Copy(o, e, map));
				return l;
			}
			if (t.IsValueType || t.IsPrimitive) return v;
			object n = Activator.CreateInstance(t);
			foreach (FieldInfo f in Serialized(t)) f.SetValue(n, Copy(v == null ? null : f.GetValue(v), f.FieldType, map));
			return n;
		}

		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = original as GameObject ?? (original is Component ? ((Component)original).go : null);
			if (srcRoot == null)
			{
				// An asset that is neither a GameObject nor a Component gets a field-by-field copy
				// that shares its arrays, lists and class fields with the original; Unity's
				// Instantiate gives such a copy its own serialized data.
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.id = new Object().id;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneTree(srcRoot, null, map, pairs);
			root.name = srcRoot.name + "(Clone)";
			root.transform.localPos = pos ?? srcRoot.transform.position;
			root.transform.localRot = rot ?? srcRoot.transform.rotation;
			foreach (KeyValuePair<Component, Component> p in pairs)
				foreach (FieldInfo f in Serialized(p.Key.GetType()))
					f.SetValue(p.Value, Copy(f.GetValue(p.Key), f.FieldType, map));
			foreach (KeyValuePair<Component, Component> p in pairs) components.Add(p.Value);
			Refresh(root);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.name, false);
			dst.layer = src.layer;
			dst.tag = src.tag;
			if (!src.activeSelf) dst.SetActive(false);
			map[src] = dst;
			map[src.transform] = dst.transform;
			Transform t = dst.transform;
			t.localPos = src.transform.localPos; t.localRot = src.transform.localRot; t.localScl = src.transform.localScl;
			if (parent != null) { t.parentT = parent; parent.children.Add(t); }
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = dst;
				dst.components.Add(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, t, map, pairs);
			return dst;
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { Frame, Seconds, FixedUpdate, EndOfFrame, Other }
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal Wait wait;
		internal float until;
		internal int readyFrame;
		internal object waitOn;
	}

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// isDone is internal here, so game code cannot read it, unlike Unity's AsyncOperation,
		/// where it is public.
		/// </summary>
		internal bool isDone { get; set; }
	}
}
