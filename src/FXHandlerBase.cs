/*
 * Asset base class whose subclasses spawn an effect by id at a world position.
 */
using UnityEngine;

public abstract class FXHandlerBase : ScriptableObject{

	public abstract void Spawn(string id, Vector3 pos);
}
