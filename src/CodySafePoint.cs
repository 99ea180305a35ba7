/*
 * Marks a scene spot and reports its current world position on each read.
 */
using UnityEngine;

public class CodySafePoint: MonoBehaviour
{
   public Vector3 Position => transform.position;

}
