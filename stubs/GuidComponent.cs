// Stand-in for the outside GuidComponent: a GUID serialized with the scene, so an object keeps its id
// from one load to the next.
using System;
using UnityEngine;

/// <summary>
/// Gives its object a GUID, made once when the serialized one is empty.
/// </summary>
public class GuidComponent : MonoBehaviour
{
    [SerializeField] byte[] serializedGuid;

    public Guid GetGuid()
    {
        if (serializedGuid.Length == 0)
        {
            serializedGuid = Guid.NewGuid().ToByteArray();
        }

        return new Guid(serializedGuid);
    }
}
