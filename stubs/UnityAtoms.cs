// Stand-in for Unity Atoms (UnityAtoms.BaseAtoms): the one event type the scripts use.
using System;
using UnityEngine.Events;

namespace UnityAtoms.BaseAtoms
{
    /// <summary>
    /// A UnityEvent with a bool.
    /// </summary>
    [Serializable]
    public sealed class BoolUnityEvent : UnityEvent<bool>
    {
    }
}
