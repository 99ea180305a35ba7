/*
 * Minimal saved actor: an empty record type and a behaviour that stores the bound record and
 * builds new ones from the name hash and GUID bytes.
 */
using DG.Tweening;
using Undying.Actor;
using UnityAtoms.BaseAtoms;
using UnityEngine;

namespace Undying
{
    public class ZombieBreakControlSaveData : GameActor
    {

    }

    public class ZombieBreakControl : MonoActorBehaviour<ZombieBreakControlSaveData>
    {
        private ZombieBreakControlSaveData _saveData;
        public override void Bind(ZombieBreakControlSaveData actor)
        {
            _saveData = actor;
        }

        /// <summary>
        /// The new record carries only the identity fields set here.
        /// </summary>
        public override ZombieBreakControlSaveData Get_NewActor()
        {
            return new ZombieBreakControlSaveData()
            {
                ActorIdHash = GetActorId(),
                SerializeIdBytes = GetSerializedId(),
            };
        }
    }
}
