using UnityEngine;

public class HayCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision collision)
	{

	}

	void OnTriggerEnter(Collider other)
	{

		iTween.MoveTo (gameObject, new Vector3(gameObject.transform.position.x,-0.8f,gameObject.transform.position.z), 60f);
		// Removed after 10 s, well before the 60 s move ends.
		Destroy (gameObject, 10f);
		// Player ends the round at 10.
		Player.score++;

	}
}
