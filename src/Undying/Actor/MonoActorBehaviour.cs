/*
 * Generic base that ties a scene component to its saved actor record. Get_NewActor builds a fresh
 * record, and TryBind accepts a loaded one only if it has the right type. By default the actor ID
 * is a hash of the GameObject name, and the serialized ID comes from the required GuidComponent.
 */
using System;
using UnityEngine;

namespace Undying.Actor
{
    [RequireComponent(typeof(GuidComponent))]
    public abstract class MonoActorBehaviour<T> : MonoBehaviour, IActorBehaviour<T> where T : class, IActor
    {
        [SerializeField] private String serializedId;

        public abstract void Bind(T actor);

        public abstract T Get_NewActor();

        public IActor GetNewActor()
        {
            return Get_NewActor();
        }

        /// <summary>
        /// A record of another type is rejected with false and Bind is not called. Bound is set
        /// after Bind returns, so for an async Bind such as LockBehaviour's it turns true before
        /// the delayed OnBind runs.
        /// </summary>
        public bool TryBind(IActor actor)
        {
            if (actor is T target)
            {
                Bind(target);
                Bound = true;
                return true;
            }

            return false;
        }

        public virtual Int32 GetActorId()
        {
            // This hashes the name only: two objects with the same name get the same ID, and
            // renaming one changes its ID.
            return Animator.StringToHash(name);
        }

        public virtual Guid GetSerializedGuid()
        {
            var guidComponent = GetComponent<GuidComponent>();
            // RequireComponent normally adds the GuidComponent; if it is missing anyway, this
            // branch logs and returns Guid.Empty.
            if (guidComponent == null)
            {
                Debug.LogError("Actor " + name + " 上没有GuidComponent 组件,无法存档", gameObject);
                return Guid.Empty;
            }

            return guidComponent.GetGuid();
        }

        public virtual byte[] GetSerializedId()
        {
            return GetSerializedGuid().ToByteArray();
        }

        /// <summary>
        /// Turns true once TryBind has bound a record.
        /// </summary>
        public virtual bool Bound { get; private set; }
    }
}
