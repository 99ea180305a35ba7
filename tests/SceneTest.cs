using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Base of the tests: the stand-in scene is one static world, so each test builds its own scene,
    /// keeps what the engine logs, and unloads the scene after.
    /// </summary>
    public abstract class SceneTest : IDisposable
    {
        protected readonly StringWriter Log = new StringWriter();

        protected SceneTest()
        {
            Console.SetOut(Log);
            Console.SetError(Log);
        }

        public void Dispose()
        {
            StandIn.UnloadScene();
        }

        protected static T Add<T>(string name) where T : Component
        {
            return new GameObject(name).AddComponent<T>();
        }
    }
}
