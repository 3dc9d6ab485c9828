/*
 * Keeps the camera aimed at the target and slides it sideways while ManageScene's static flags are
 * set.
 */
using UnityEngine;

public class CameraMovementScenaOne : MonoBehaviour {

	public Transform target;
	public static bool cameraMoveLeft = false;
	public static bool cameraMoveRight = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.LookAt (target.position);


		if(cameraMoveLeft)
		{
			// The limit checks the rotation quaternion's y component, not an angle in degrees.
			if(transform.rotation.y <= 0.4f)
			transform.Translate(Vector3.left * Time.deltaTime);
		}
		
		
		if(cameraMoveRight)
		{
			if(transform.rotation.y >= -0.8f)
			transform.Translate(Vector3.right * Time.deltaTime);
		}

	}

}
