// Stand-in for Unity's Events, Playables (Timeline director) and AI (NavMesh) modules.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    /// <summary>
    /// A call with no argument.
    /// </summary>
    public delegate void UnityAction();

    /// <summary>
    /// A call with one argument.
    /// </summary>
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>
    /// An event that calls its listeners in the order they were added.
    /// </summary>
    [Serializable]
    public class UnityEvent
    {
        UnityAction _calls;

        public void AddListener(UnityAction call)
        {
            _calls += call;
        }

        public void Invoke()
        {
            _calls?.Invoke();
        }
    }

    /// <summary>
    /// An event with one argument.
    /// </summary>
    [Serializable]
    public class UnityEvent<T0>
    {
        UnityAction<T0> _calls;

        public void AddListener(UnityAction<T0> call)
        {
            _calls += call;
        }

        public void Invoke(T0 arg0)
        {
            _calls?.Invoke(arg0);
        }
    }
}

namespace UnityEngine.Playables
{
    /// <summary>
    /// Whether a director plays.
    /// </summary>
    public enum PlayState
    {
        Paused,
        Playing,
    }

    /// <summary>
    /// A timeline, known by its length in seconds.
    /// </summary>
    public class PlayableAsset : ScriptableObject
    {
        public double duration { get; set; }
    }

    /// <summary>
    /// Plays a timeline; it keeps its state and time and moves nothing.
    /// </summary>
    public class PlayableDirector : Behaviour
    {
        public PlayableAsset playableAsset { get; set; }

        public PlayState state { get; private set; }

        public double time { get; set; }

        public void Play()
        {
            state = PlayState.Playing;
        }

        public void Stop()
        {
            state = PlayState.Paused;
            time = 0;
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// How far a path reaches.
    /// </summary>
    public enum NavMeshPathStatus
    {
        PathComplete,
        PathPartial,
        PathInvalid,
    }

    /// <summary>
    /// The result of a path query.
    /// </summary>
    public class NavMeshPath
    {
        public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
    }

    /// <summary>
    /// Walkable boxes that the scene adds; boxes that overlap are joined.
    /// </summary>
    public static class NavMesh
    {
        public const int AllAreas = -1;

        internal static readonly List<(Vector3 center, Vector3 size)> Areas = new List<(Vector3, Vector3)>();

        /// <summary>
        /// Complete when the target lies on an area reached from the source's, partial when it lies
        /// elsewhere; false when the source is on no area.
        /// </summary>
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            var reached = Areas.Where(a => Near(a.center, sourcePosition, a.size, default)).ToList();
            if (reached.Count == 0)
            {
                path.status = NavMeshPathStatus.PathInvalid;
                return false;
            }

            for (var i = 0; i < reached.Count; i++)
            {
                reached.AddRange(Areas.Where(a => !reached.Contains(a) && Near(a.center, reached[i].center, a.size, reached[i].size)).ToList());
            }

            path.status = reached.Any(a => Near(a.center, targetPosition, a.size, default))
                ? NavMeshPathStatus.PathComplete
                : NavMeshPathStatus.PathPartial;
            return true;
        }

        /// <summary>
        /// Whether two boxes, or a box and a point of size zero, touch.
        /// </summary>
        static bool Near(Vector3 a, Vector3 b, Vector3 sizeA, Vector3 sizeB)
        {
            return Math.Abs(a.x - b.x) * 2 <= sizeA.x + sizeB.x
                   && Math.Abs(a.y - b.y) * 2 <= sizeA.y + sizeB.y
                   && Math.Abs(a.z - b.z) * 2 <= sizeA.z + sizeB.z;
        }
    }
}
