using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace Undying.Actor
{
    /// <summary>
    /// Binds every actor behaviour in the scene to the record saved under its serialized id, or to a new
    /// one, and saves the bound records.
    /// </summary>
    public class ActorManager : MonoBehaviour
    {
        static readonly JsonSerializerSettings SaveSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto
        };

        readonly List<IActor> _actors = new List<IActor>();

        static string SavePath => Path.Combine(Application.persistentDataPath, "Actors.json");

        void Start()
        {
            var saved = File.Exists(SavePath)
                ? JsonConvert.DeserializeObject<List<IActor>>(File.ReadAllText(SavePath), SaveSettings)
                : new List<IActor>();
            foreach (var behaviour in FindObjectsOfType<MonoBehaviour>().OfType<IActorBehaviour>())
            {
                var serializedId = behaviour.GetSerializedId();
                var actor = saved.FirstOrDefault(a => a.GetSerializedId().SequenceEqual(serializedId))
                            ?? behaviour.GetNewActor();
                if (behaviour.TryBind(actor))
                {
                    _actors.Add(actor);
                }
            }
        }

        /// <summary>
        /// Writes each bound record with its type name, so each comes back as its own class.
        /// </summary>
        public void Save()
        {
            File.WriteAllText(SavePath, JsonConvert.SerializeObject(_actors, SaveSettings));
        }
    }
}
