/*
 * Escape returns to MainMenu; the public methods set or clear the static flags
 * CameraMovementScenaOne reads each frame, so movement continues until the matching Stop method
 * runs.
 */
using UnityEngine;

public class ManageScene : MonoBehaviour {


	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("MainMenu");
		}

	}

	public void CameraMoveLeft()
	{
		CameraMovementScenaOne.cameraMoveLeft = true;
	}
	
	public void CameraMoveLeftStop()
	{
		CameraMovementScenaOne.cameraMoveLeft = false;
	}
	
	public void CameraMoveRight()
	{
		CameraMovementScenaOne.cameraMoveRight = true;
	}
	
	public void CameraMoveRightStop()
	{
		CameraMovementScenaOne.cameraMoveRight = false;
	}
}
