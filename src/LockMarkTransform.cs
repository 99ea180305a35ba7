/*
 * Pins this object to the world position, rotation and local scale it had at Start by restoring
 * them every LateUpdate.
 */
using Undying.Actor;
using Undying.Interaction;
using Undying.Sound;
using UnityAtoms;
using UnityEngine;

public class LockMarkTransform : MonoBehaviour
{
    Vector3 defaultPos;
    Quaternion defaultRot;
    Vector3 defaultScale;
    void Start()
    {
        defaultPos = transform.position;
        defaultRot = transform.rotation;
        defaultScale = transform.localScale;
    }

    /// <summary>
    /// LateUpdate runs after every Update and after animation, so any movement from that frame is
    /// undone before rendering.
    /// </summary>
    void LateUpdate()
    {
        transform.position = defaultPos;
        transform.rotation = defaultRot;
        transform.localScale = defaultScale;
    }
}
