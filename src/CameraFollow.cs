using UnityEngine;

/// <summary>
/// Offsets are in world space, so the camera keeps one fixed angle whatever the target's rotation.
/// </summary>
public class CameraFollow : MonoBehaviour {

	public Transform target;
	public float offSetZ = -4f;
	public float offSetX = -7f;
	public float offSetY = 5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float z = target.position.z + offSetZ;
		float x = target.position.x + offSetX;
		float y = target.position.y + offSetY;

		transform.position = new Vector3 (x, y, z);

		transform.LookAt (target.position);
	
	}
}
