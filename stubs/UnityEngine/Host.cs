// Stand-in for the Unity engine (not the engine itself): the host side that Unity's player would be.
// It holds the loaded level, runs the scripts frame by frame, moves rigidbodies, runs coroutines,
// and takes the host's clicks, touches, tilt and collisions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class Host
	{
		public struct Drawn
		{
			public string Kind, Name;
			public Rect Rect;
		}

		class Routine
		{
			public MonoBehaviour Owner;
			public IEnumerator Body;
			public float Until;
			public WWW Request;
			public int Frame;
		}

		public const float FrameTime = 1f / 60;
		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly List<Vector2> clicks = new List<Vector2>();
		static readonly List<Vector2> queuedClicks = new List<Vector2>();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static int pendingLevel = -1;

		public static int Level { get; private set; }
		public static bool Live { get; private set; }
		/// <summary>What the last frame's OnGUI passes drew, in screen coordinates.</summary>
		public static List<Drawn> Draws { get; private set; } = new List<Drawn>();
		/// <summary>Every line printed by Debug.Log, the plug-ins and the engine.</summary>
		public static readonly List<string> Output = new List<string>();

		public static void Print(string line)
		{
			Output.Add(line);
			Console.WriteLine(line);
		}

		public static void Register(int level, Action build)
		{
			builders[level] = build;
		}

		/// <summary>Uses another PlayerPrefs file, seeds Random and clears the input and the output.</summary>
		public static void Reset(string prefsFile, int seed)
		{
			PlayerPrefs.Use(prefsFile);
			Random.generator = new System.Random(seed);
			Input.touch = null;
			Tilt(0);
			Axis(0);
			Output.Clear();
		}

		/// <summary>Drops the old level's objects (statics stay), builds the new one, then wakes its scripts.</summary>
		public static void Load(int level)
		{
			roots.Clear();
			routines.Clear();
			Live = false;
			Level = level;
			builders[level]();
			Live = true;
			Wake(roots.ToArray());
		}

		public static IEnumerable<GameObject> Objects()
		{
			return roots.ToList().SelectMany(Tree).Select(t => t.gameObject);
		}

		static IEnumerable<Transform> Tree(Transform top)
		{
			return new[] { top }.Concat(top.children.ToList().SelectMany(Tree));
		}

		public static IEnumerable<Component> Components(GameObject owner)
		{
			return owner.components;
		}

		static List<MonoBehaviour> Scripts(IEnumerable<Transform> tops)
		{
			return tops.SelectMany(Tree).Where(t => t.gameObject.activeInHierarchy)
				.SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>Awake for the scripts of the active objects below tops, then OnEnable.</summary>
		internal static void Wake(params Transform[] tops)
		{
			List<MonoBehaviour> scripts = Scripts(tops);
			foreach (var script in scripts.Where(s => !s.awoken))
				if (script.gameObject.activeInHierarchy)
				{
					script.awoken = true;
					Invoke(script, "Awake", null);
				}
			foreach (var script in scripts)
				if (script.gameObject.activeInHierarchy)
					Invoke(script, "OnEnable", null);
		}

		/// <summary>Calls a script's method by name; an IEnumerator result runs as a coroutine.</summary>
		internal static void Invoke(MonoBehaviour script, string method, object value)
		{
			MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (info == null)
				return;
			try
			{
				IEnumerator routine = info.Invoke(script, info.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator;
				if (routine != null)
					Run(script, routine);
			}
			catch (TargetInvocationException e)
			{
				Print("Exception in " + script.GetType().Name + "." + method + ": " + e.InnerException);
			}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { Owner = owner, Body = body };
			if (Step(routine))
				routines.Add(routine);
		}

		/// <summary>Runs a coroutine to its next yield; an exception ends that coroutine only.</summary>
		static bool Step(Routine routine)
		{
			routine.Frame = Time.frameCount;
			try
			{
				if (!routine.Body.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Print("Exception in coroutine of " + routine.Owner.GetType().Name + ": " + e);
				return false;
			}
			WaitForSeconds wait = routine.Body.Current as WaitForSeconds;
			routine.Until = wait == null ? 0 : Time.time + wait.seconds;
			routine.Request = routine.Body.Current as WWW;
			return true;
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				Frame();
		}

		/// <summary>Start for new scripts, physics, Update, coroutines, LateUpdate, OnGUI, then a pending level load.</summary>
		static void Frame()
		{
			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			clicks.Clear();
			clicks.AddRange(queuedClicks);
			queuedClicks.Clear();
			foreach (var script in Scripts(roots.ToList()).Where(s => !s.started))
			{
				script.started = true;
				Invoke(script, "Start", null);
			}
			foreach (var body in Objects().Where(o => o.activeInHierarchy).Select(o => o.rigidbody).Where(b => b != null).ToList())
				Move(body);
			Each("Update");
			foreach (var routine in routines.ToList())
				if (!routine.Owner.gameObject.activeInHierarchy)
					routines.Remove(routine);
				else if (routine.Frame < Time.frameCount && Time.time >= routine.Until && (routine.Request == null || routine.Request.isDone) && !Step(routine))
					routines.Remove(routine);
			Each("LateUpdate");
			Draws = new List<Drawn>();
			GUI.Reset();
			Each("OnGUI");
			if (Input.touch != null)
				Input.touch = Input.touch.Value.phase == TouchPhase.Ended ? (Touch?)null : new Touch { position = Input.touch.Value.position, phase = TouchPhase.Stationary };
			// While a coroutine waits on a web request, frames keep real time, so that N frames give it N/60 s.
			if (routines.Any(r => r.Request != null && !r.Request.isDone))
				Thread.Sleep((int)(FrameTime * 1000));
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		static void Each(string method)
		{
			foreach (var script in Scripts(roots.ToList()).Where(s => s.started))
				if (script.gameObject.activeInHierarchy)
					Invoke(script, method, null);
		}

		/// <summary>The wheels accelerate the body along z by (Σ motorTorque − Σ brakeTorque × sign(v)) / (radius × mass);
		/// a brake never pushes past zero. x velocity is the forward speed × sin(steerAngle).</summary>
		static void Move(Rigidbody body)
		{
			float dt = Time.deltaTime;
			List<WheelCollider> wheels = Tree(body.transform).Where(t => t.gameObject.activeInHierarchy)
				.SelectMany(t => t.gameObject.components.OfType<WheelCollider>()).ToList();
			if (wheels.Count > 0)
			{
				float speed = body.velocity.z + wheels.Sum(w => w.motorTorque / w.radius) / body.mass * dt;
				float braking = wheels.Sum(w => w.brakeTorque / w.radius) / body.mass * dt;
				speed = speed > 0 ? Math.Max(0, speed - braking) : Math.Min(0, speed + braking);
				float steer = wheels[0].steerAngle * MathF.PI / 180;
				body.velocity = new Vector3(speed * MathF.Sin(steer), body.velocity.y, speed);
				foreach (var wheel in wheels)
					wheel.rpm = speed / (2 * MathF.PI * wheel.radius) * 60;
			}
			body.transform.position = body.transform.position + body.velocity * dt;
		}

		/// <summary>Clicks a point (GUI coordinates, y down) in the next frame.</summary>
		public static void Click(Vector2 point)
		{
			queuedClicks.Add(point);
		}

		/// <summary>Holds a touch at a point (GUI coordinates): Began on the first frame, then Stationary.</summary>
		public static void Touch(Vector2 point)
		{
			Input.touch = new Touch { position = new Vector2(point.x, Screen.height - point.y), phase = TouchPhase.Began };
		}

		/// <summary>Lifts the touch: Ended for one frame, then none.</summary>
		public static void Release()
		{
			if (Input.touch != null)
				Input.touch = new Touch { position = Input.touch.Value.position, phase = TouchPhase.Ended };
		}

		public static void Tilt(float x)
		{
			Input.acceleration = new Vector3(x, 0, 0);
		}

		public static void Axis(float horizontal)
		{
			Input.horizontal = horizontal;
		}

		/// <summary>Delivers OnCollisionEnter to each script of target: its own child collider own, against a collider named other.</summary>
		public static void Hit(GameObject target, string other, string own)
		{
			GameObject otherObject = new GameObject(other);
			roots.Remove(otherObject.transform);
			Transform ownChild = target.transform.Find(own);
			Collision collision = new Collision
			{
				contacts = new[] { new ContactPoint { thisCollider = ownChild == null ? null : ownChild.GetComponent<Collider>(), otherCollider = otherObject.AddComponent<Collider>() } }
			};
			target.SendMessage("OnCollisionEnter", collision);
		}
	}
}
