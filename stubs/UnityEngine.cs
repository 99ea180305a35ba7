// Stand-in for the Unity engine (UnityEngine): a plain scene of GameObjects and components so that the
// scripts run outside the engine. It renders, animates and simulates nothing; StandIn.cs runs its frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of what a scene or an asset holds; false as a bool once destroyed or unloaded.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return StandIn.SceneObjects.SelectMany(go => go.components).OfType<T>().ToArray();
        }

        public static void DestroyImmediate(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }
    }

    /// <summary>
    /// A scene object: a name, a tag, a transform and the components added to it.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            StandIn.SceneObjects.Add(this);
        }

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; }

        /// <summary>
        /// Adds the required components first, fills the serialized fields as a new component has them,
        /// then calls Awake.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                StandIn.Invoke(behaviour, methodName, value);
            }
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(require.requiredType.IsInstanceOfType))
                {
                    AddComponent(require.requiredType);
                }
            }

            var component = (Component)Activator.CreateInstance(type);
            StandIn.FillSerializedFields(component);
            Attach(component);
            StandIn.Invoke(component, "Awake", null);
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }
    }

    /// <summary>
    /// A part of a GameObject; its name and tag are the object's.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public override string name => gameObject.name;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// A component that can be switched off; a disabled one gets no frame messages.
    /// </summary>
    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// A script; StandIn finds its messages (Awake, Start, Update, ...) by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    /// <summary>
    /// Pose of a GameObject; there is no hierarchy, so local values are world values.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position { get; set; }

        public Vector3 localPosition
        {
            get => position;
            set => position = value;
        }

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 forward => rotation * new Vector3(0, 0, 1);
    }

    /// <summary>
    /// A data asset outside the scene.
    /// </summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            var asset = (ScriptableObject)Activator.CreateInstance(type);
            StandIn.FillSerializedFields(asset);
            return asset;
        }
    }

    /// <summary>
    /// A point or a direction in space.
    /// </summary>
    [Serializable]
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    /// <summary>
    /// A rotation.
    /// </summary>
    [Serializable]
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>
        /// Degrees about z, then x, then y.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return Multiply(Multiply(Axis(0, 1, 0, y), Axis(1, 0, 0, x)), Axis(0, 0, 1, z));
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var t = Cross(q, v);
            t = new Vector3(2 * t.x, 2 * t.y, 2 * t.z);
            var u = Cross(q, t);
            return new Vector3(v.x + q.w * t.x + u.x, v.y + q.w * t.y + u.y, v.z + q.w * t.z + u.z);
        }

        static Vector3 Cross(Quaternion q, Vector3 v)
        {
            return new Vector3(q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x);
        }

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            var half = degrees * Math.PI / 360;
            var s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        static Quaternion Multiply(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
    }

    /// <summary>
    /// Math helpers.
    /// </summary>
    public static class Mathf
    {
        public static int Clamp(int value, int min, int max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        public static float Clamp(float value, float min, float max)
        {
            return Math.Min(Math.Max(value, min), max);
        }
    }

    /// <summary>
    /// Random numbers.
    /// </summary>
    public static class Random
    {
        static readonly System.Random Generator = new System.Random();

        /// <summary>
        /// The max is excluded.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return Generator.Next(minInclusive, maxExclusive);
        }
    }

    /// <summary>
    /// Frame time, set by StandIn.RunFrames.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// The engine's log: messages go to standard output, errors to standard error.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message, Object context = null)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>
    /// A shader, known by name; property names map to fixed ids for the run.
    /// </summary>
    public class Shader : Object
    {
        static readonly Dictionary<string, int> PropertyIds = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            if (!PropertyIds.TryGetValue(name, out var id))
            {
                PropertyIds[name] = id = PropertyIds.Count + 1;
            }

            return id;
        }

        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    /// <summary>
    /// A material's float properties by id; unset ones read 0.
    /// </summary>
    public class Material : Object
    {
        readonly Dictionary<int, float> _floats = new Dictionary<int, float>();

        public Material(Shader shader)
        {
            name = shader.name;
        }

        public void SetFloat(int nameID, float value)
        {
            _floats[nameID] = value;
        }

        public float GetFloat(int nameID)
        {
            return _floats.TryGetValue(nameID, out var value) ? value : 0;
        }
    }

    /// <summary>
    /// Holds the materials of a mesh; it draws nothing.
    /// </summary>
    public class Renderer : Component
    {
        public Material[] materials { get; set; } = new Material[0];

        public void GetMaterials(List<Material> m)
        {
            m.Clear();
            m.AddRange(materials);
        }
    }

    /// <summary>
    /// A mesh's renderer.
    /// </summary>
    public class MeshRenderer : Renderer
    {
    }

    /// <summary>
    /// Keeps the state last played; it animates nothing.
    /// </summary>
    public class Animator : Behaviour
    {
        string _state;

        public void Play(string stateName, int layer, float normalizedTime)
        {
            _state = stateName;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(_state);
        }

        /// <summary>
        /// FNV-1a over the name's UTF-8 bytes: the same in every run.
        /// </summary>
        public static int StringToHash(string name)
        {
            var hash = 2166136261u;
            foreach (var b in System.Text.Encoding.UTF8.GetBytes(name))
            {
                hash = (hash ^ b) * 16777619u;
            }

            return unchecked((int)hash);
        }
    }

    /// <summary>
    /// The state an animator is in.
    /// </summary>
    public struct AnimatorStateInfo
    {
        readonly string _name;

        internal AnimatorStateInfo(string name)
        {
            _name = name;
        }

        public bool IsName(string name)
        {
            return name == _name;
        }
    }

    /// <summary>
    /// Particles that are playing or not; none are drawn.
    /// </summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>
    /// A collider that can be switched off; nothing collides.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// A box collider.
    /// </summary>
    public class BoxCollider : Collider
    {
    }

    /// <summary>
    /// A 2D image, as a placeholder with no pixels.
    /// </summary>
    public class Sprite : Object
    {
    }

    /// <summary>
    /// A text file asset.
    /// </summary>
    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    /// <summary>
    /// The running application; its persistent data folder is new for each run.
    /// </summary>
    public static class Application
    {
        public static string persistentDataPath { get; } =
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "StandIn-" + Environment.ProcessId)).FullName;
    }

    /// <summary>
    /// Serializes a private field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>
    /// Hides a field in the Inspector.
    /// </summary>
    public sealed class HideInInspector : Attribute
    {
    }

    /// <summary>
    /// An Inspector heading.
    /// </summary>
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    /// <summary>
    /// An Inspector slider range.
    /// </summary>
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    /// <summary>
    /// An editor menu entry that creates the asset.
    /// </summary>
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }

    /// <summary>
    /// A component that AddComponent adds first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type requiredType;

        public RequireComponent(Type requiredComponent)
        {
            requiredType = requiredComponent;
        }
    }
}
