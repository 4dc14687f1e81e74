using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Wellano;

namespace Braver.Tests
{
    /// <summary>A fresh engine stand-in and data folder for each test, and the core object started on it.</summary>
    public abstract class EngineTest : IDisposable
    {
        protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "braver-tests", Guid.NewGuid().ToString("N"));

        protected EngineTest()
        {
            Engine.Reset(dataPath);
        }

        /// <summary>Starts the core with the given startup prefabs and runs until it is ready.</summary>
        protected void StartCore(params GameObject[] startups)
        {
            var settings = ScriptableObject.CreateInstance<CoreSettings>();
            settings.prefabStartups = startups;
            Engine.RegisterResource(CoreDef.PATH_RESOURCES_WELLANO_SETTINGS, settings);
            new GameObject("Core").AddComponent<CoreBehaviour>();
            Engine.Run(0.1f);
        }

        protected static GameObject Startup<T>() where T : Component
        {
            var prefab = Engine.CreatePrefab(typeof(T).Name);
            prefab.AddComponent<T>();
            return prefab;
        }

        /// <summary>Runs frames until the condition holds or ten real seconds pass (for work on other threads).</summary>
        protected static bool RunUntilReal(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(10))
            {
                Engine.Frame();
                Thread.Sleep(1);
            }
            return condition();
        }

        public void Dispose()
        {
            var errors = Engine.Errors.ToArray();
            Engine.Reset(dataPath);
            Directory.Delete(dataPath, true);
            Xunit.Assert.Empty(errors);
        }
    }
}
