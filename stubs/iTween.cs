// A small working replacement for the iTween library: MoveTo moves its object in a straight line over a time, frame by frame.
using UnityEngine;
using V = System.Numerics.Vector3;

public class iTween : MonoBehaviour {
	Vector3 from, to;
	float time, done;

	public static void MoveTo (GameObject target, Vector3 position, float time) {
		var t = target.AddComponent<iTween> ();
		t.from = target.transform.position;
		t.to = position;
		t.time = time;
	}

	void Update () {
		done = System.Math.Min (done + Time.deltaTime, time);
		transform.position = V.Lerp (from, to, done / time);
	}
}
