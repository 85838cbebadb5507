// A plain stand-in for the Unity engine: only the members this project calls, and the host's part
// (Engine.Frame, SceneManager.scenes, GameObject.all, Input) that runs them. No physics, rendering or audio.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<(float due, GameObject obj)> destroys = new();
        public virtual string name { get; set; }
        /// <summary>
        /// Only GameObjects are queued, to be removed at the end of the frame in which the delay
        /// runs out. A Component passed here is left as it is, unlike Unity, which removes it.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) { if (obj is GameObject g) destroys.Add((Time.time + t, g)); }
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
    }

    public class GameObject : Object
    {
        public static readonly List<GameObject> all = new();
        public readonly List<Component> components = new();
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf = true, destroyed;
        internal bool kept;

        public GameObject(string name) { this.name = name; all.Add(this); transform = AddComponent<Transform>(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeSelf) { c.Send("Awake"); c.Send("OnEnable", null, true); }
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            foreach (var c in components.ToList()) c.Send(value ? "OnEnable" : "OnDisable", null, true);
        }

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeSelf && g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.activeSelf && g.tag == tag);

        public void SendMessage(string methodName, object value = null)
        {
            if (components.ToList().Count(c => c.Send(methodName, value)) == 0)
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Sends OnDisable but never OnDestroy, which Unity calls on the destroyed object's
        /// scripts.
        /// </summary>
        internal void DestroyNow() { SetActive(false); destroyed = true; all.Remove(this); }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set { gameObject.name = value; } }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal bool Enabled => !(this is Behaviour b) || b.enabled;
        internal bool Live => !gameObject.destroyed && gameObject.activeSelf && Enabled;

        // Sends a message by name, as the engine does; true when a method took it.
        internal bool Send(string method, object value = null, bool onlyEnabled = false)
        {
            if (onlyEnabled && !Enabled) return false;
            var m = GetType().GetMember(method, MemberTypes.Method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Cast<MethodInfo>().FirstOrDefault(x => x.GetParameters().Length == (value == null ? 0 : 1)
                    && (value == null || x.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
            if (m == null) return false;
            try { m.Invoke(this, value == null ? null : new[] { value }); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
            return true;
        }
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<(float due, MonoBehaviour target, string method)> invokes = new();
        public void Invoke(string methodName, float time) { invokes.Add((Time.time + time, this, methodName)); }
        public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.target == this && i.method == methodName); }
    }

    // The host's part: one frame of the engine's loop.
    public static class Engine
    {
        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            foreach (var c in GameObject.all.ToList().SelectMany(g => g.components.ToList()))
                if (c.Live && !c.started) { c.started = true; c.Send("Start"); }
            foreach (var message in new[] { "Update", "LateUpdate" })
                foreach (var c in GameObject.all.ToList().SelectMany(g => g.components.ToList()))
                    if (c.Live) c.Send(message);
            foreach (var i in MonoBehaviour.invokes.Where(i => i.due <= Time.time).ToList())
                if (MonoBehaviour.invokes.Remove(i) && !i.target.gameObject.destroyed) i.target.Send(i.method);
            foreach (var d in Object.destroys.Where(d => d.due <= Time.time).ToList())
                if (Object.destroys.Remove(d)) d.obj.DestroyNow();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 forward => rotation * Vector3.forward;
        public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude => MathF.Sqrt(x * x + y * y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => ((N.Vector3)this).Length();
        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
        public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
        public static Vector3 operator -(Vector3 a) => -(N.Vector3)a;
        public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;
        public static Vector3 operator /(Vector3 a, float d) => (N.Vector3)a / d;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => N.Vector3.Lerp(a, b, Math.Clamp(t, 0, 1));

        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            float la = a.magnitude, lb = b.magnitude;
            if (la == 0 || lb == 0) return Lerp(a, b, t);
            N.Vector3 da = a / la, db = b / lb;
            float angle = MathF.Acos(Math.Clamp(N.Vector3.Dot(da, db), -1, 1)), sin = MathF.Sin(angle);
            var dir = sin < 1e-5f ? N.Vector3.Normalize(N.Vector3.Lerp(da, db, t))
                : (da * MathF.Sin((1 - t) * angle) + db * MathF.Sin(t * angle)) / sin;
            return dir * (la + (lb - la) * t);
        }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion
    {
        N.Quaternion q;
        Quaternion(N.Quaternion q) { this.q = q; }
        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
        public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180));

        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward.magnitude == 0) return identity;
            N.Vector3 f = N.Vector3.Normalize(forward), up = N.Vector3.UnitY;
            // Looking straight up or down, another up is taken, as the engine does.
            if (N.Vector3.Cross(up, f).Length() < 1e-5f) up = N.Vector3.UnitX;
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, -f, up)));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Lerp(a.q, b.q, Math.Clamp(t, 0, 1)));
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
        public static Vector3 operator *(Quaternion a, Vector3 v) => N.Vector3.Transform(v, a.q);
    }

    public static class Mathf
    {
        public static float Floor(float f) => MathF.Floor(f);
        public static int FloorToInt(float f) => (int)MathF.Floor(f);
        public static float Abs(float f) => MathF.Abs(f);
    }

    public static class Time { public static float deltaTime, time; }

    public static class Random
    {
        static readonly System.Random random = new();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> prefs = new();
        /// <summary>
        /// Values live only in memory for this process, unlike Unity, which saves them between
        /// runs.
        /// </summary>
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public enum SystemLanguage { English, Turkish }

    public static class Application
    {
        /// <summary>
        /// Any UI language other than Turkish reads as English here, unlike Unity, which reports
        /// each language it knows.
        /// </summary>
        public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "tr" ? SystemLanguage.Turkish : SystemLanguage.English;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
    }

    public class Camera : Behaviour { public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }

    public class Collider : Component { }

    public class CharacterController : Collider
    {
        // The road is a plane at height 0.
        public bool isGrounded => transform.position.y <= 0;
        /// <summary>
        /// Passes through everything, only keeps y at 0 or above, and returns nothing, unlike
        /// Unity's Move, which stops at colliders and returns collision flags.
        /// </summary>
        public void Move(Vector3 motion)
        {
            var p = transform.position + motion;
            transform.position = new Vector3(p.x, Math.Max(p.y, 0), p.z);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        /// <summary>
        /// Velocity changes at once by force / mass × 0.02, and nothing moves the body by it,
        /// unlike Unity, which applies the force over the physics step and moves the body.
        /// </summary>
        public void AddForce(Vector3 force) { velocity = velocity + force / mass * 0.02f; }
    }

    public class Animation : Behaviour
    {
        public string playing;
        /// <summary>
        /// Only records the name and returns true for any name, unlike Unity, which plays a clip
        /// and returns false when none has that name.
        /// </summary>
        public bool Play(string animation) { playing = animation; return true; }
        public void Stop() { playing = null; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// Only raises a flag. No sound plays and the flag never clears, unlike Unity.
        /// </summary>
        public void Play() { isPlaying = true; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The builders of the scenes, by index; the host registers them.
        public static readonly Dictionary<int, Action> scenes = new();
        public static void LoadScene(int sceneBuildIndex)
        {
            // Clears the scene and builds the new one within this call, while Unity completes a
            // LoadScene only in the next frame.
            foreach (var g in GameObject.all.Where(g => !g.kept).ToList()) g.DestroyNow();
            scenes[sceneBuildIndex]();
        }
    }
}
