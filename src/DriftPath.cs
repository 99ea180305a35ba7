/*
 * A path between two anchor transforms, identified by its GameObject's name. The anchor positions
 * are read live on every access.
 */
using UnityEngine;

public class DriftPath : MonoBehaviour {

	[SerializeField] Transform startAnchor;
	[SerializeField] Transform endAnchor;


	public Vector3 StartPos => startAnchor.position;
	public Vector3 EndPos => endAnchor.position;
	public string PathId => name;
}
