/*
 * Publishes this object's world Y to a static every physics step; with several instances, the last
 * one to run wins.
 */
using UnityEngine;

public class WaterPlane : MonoBehaviour
{
    public static float WaterPlaneY;

    void FixedUpdate()
    {
         WaterPlaneY = transform.position.y;
    }
}
