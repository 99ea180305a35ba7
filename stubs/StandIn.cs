// Stand-in for the engine's own part around the scripts (Unity's player loop, scene loading and baked NavMesh):
// the one open scene, its frames, and serialized fields set as a scene file sets them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    /// <summary>
    /// Plays the engine: holds the open scene, runs its frames and sets what a scene file would.
    /// </summary>
    public static class StandIn
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static readonly List<GameObject> SceneObjects = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> Messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Each frame: Start once for enabled behaviours not yet started, then FixedUpdate, Update and
        /// LateUpdate on every enabled behaviour, with Time.deltaTime set.
        /// </summary>
        public static void RunFrames(int count, float deltaTime = 0.02f)
        {
            for (var frame = 0; frame < count; frame++)
            {
                Time.deltaTime = deltaTime;
                var behaviours = SceneObjects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray();
                foreach (var behaviour in behaviours)
                {
                    if (behaviour.enabled && !behaviour.started)
                    {
                        behaviour.started = true;
                        Invoke(behaviour, "Start", null);
                    }
                }

                foreach (var message in new[] { "FixedUpdate", "Update", "LateUpdate" })
                {
                    foreach (var behaviour in behaviours)
                    {
                        if (behaviour && behaviour.enabled && behaviour.started)
                        {
                            Invoke(behaviour, message, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a serialized field, private ones too, as a scene file would.
        /// </summary>
        public static void SetField(Object target, string fieldName, object value)
        {
            Fields(target.GetType()).First(f => f.Name == fieldName).SetValue(target, value);
        }

        /// <summary>
        /// Adds a walkable box to the NavMesh.
        /// </summary>
        public static void AddNavMeshArea(Vector3 center, Vector3 size)
        {
            NavMesh.Areas.Add((center, size));
        }

        /// <summary>
        /// Destroys every object of the scene and clears its NavMesh.
        /// </summary>
        public static void UnloadScene()
        {
            foreach (var go in SceneObjects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }

            SceneObjects.Clear();
            NavMesh.Areas.Clear();
        }

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(Members))
                {
                    yield return field;
                }
            }
        }

        /// <summary>
        /// Gives null serialized fields what a new object has: empty arrays and lists, and new instances of
        /// serializable plain classes, filled in turn.
        /// </summary>
        internal static void FillSerializedFields(object target)
        {
            foreach (var field in Fields(target.GetType()))
            {
                var type = field.FieldType;
                if ((!field.IsPublic && !field.IsDefined(typeof(SerializeField))) || field.GetValue(target) != null)
                {
                    continue;
                }

                if (type.IsArray)
                {
                    field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                }
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)
                         || type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false)
                         && !typeof(Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
                {
                    var value = Activator.CreateInstance(type);
                    FillSerializedFields(value);
                    field.SetValue(target, value);
                }
            }
        }

        /// <summary>
        /// Calls a message by name, private ones too, with the value when it takes one.
        /// </summary>
        internal static void Invoke(object target, string message, object value)
        {
            var type = target.GetType();
            if (!Messages.TryGetValue((type, message), out var method))
            {
                for (var t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(message, Members);
                }

                Messages[(type, message)] = method;
            }

            var arguments = method?.GetParameters().Length == 1 ? new[] { value } : null;
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }
}
