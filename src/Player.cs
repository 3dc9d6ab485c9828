/*
 * Moves the player to clicked ground within fixed bounds, stops it for a timed eating pause on
 * trigger contact, and shows a win at score 10. Score is static, raised by HayCollision.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour {

	private NavMeshAgent navAgent;
	private Animator anim;
	public GameObject win;
	private bool eat;
	public static int score=0;

	public int countTime;
	
	public Text scoreTxt;
	public float timer = 1f;
	public int time = 10;

	// Use this for initialization
	void Start () {
		navAgent = GetComponent<NavMeshAgent>();
		anim = GetComponent<Animator>();
		win.SetActive (false);
		navAgent.speed = 2;
	}

	// Update is called once per frame
	void Update () {
	
		Move ();
		Anim ();

		if (Input.GetKeyDown (KeyCode.Escape)) {
			ReturnMenu();
		}

		if (eat) {
			TimerUpdate();
			navAgent.ResetPath ();
			navAgent.Stop ();
				}

		// This runs after TimerUpdate in the same frame, so once the pause reaches 10 seconds the
		// counter resets and the agent resumes.
		if (countTime == 10) {
			countTime = 0;
			navAgent.Resume ();
				}
	}

	void OnCollisionEnter(Collision collision)
	{

	}

	void OnTriggerEnter(Collider other)
	{
		eat = true;
		 navAgent.ResetPath ();
		 navAgent.Stop ();
		 anim.SetBool ("toEat", true);

	}

	void Move()
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		if (score < 10) {


			// Only a left-button release whose ray hits within 100 units and inside the x 25 to
			// 122, z 30 to 120 rectangle sets a destination.
			if (Input.GetMouseButtonUp(0) && Physics.Raycast (ray, out hit, 100)) {
				if (hit.point.x <= 122) {
					if (hit.point.x >= 25) {
						if (hit.point.z <= 120) {
							if (hit.point.z >= 30) {

								navAgent.SetDestination (hit.point);
							
							}
				
							}			
						}
				}
			}
		} else {
			anim.SetBool ("toWalk", false);
			anim.SetBool ("toRun", false);
			anim.SetBool ("toWin", true);
			}
}

	void Anim()
	{
		if (navAgent.remainingDistance > 0.01f) {
			if(score >= 5){
			anim.SetBool ("toRun", true);}
			else{
				anim.SetBool ("toWalk",true);}

		}else{
			anim.SetBool ("toWalk", false);
			anim.SetBool ("toRun", false);
		}
	}

	private void TimerUpdate()
	{
		if (countTime <= time) 
		{
			if (timer > 0.0f)
			{
				timer -= Time.deltaTime;
			}
			else if (timer <= 0.0f)
			{
				countTime ++;
				timer = 1f;
			}
		}
		// Count 8 holds for about a second of frames, so the eating animation ends and the score
		// text updates about two seconds before the pause ends.
		if (countTime == 8) {
			anim.SetBool ("toEat", false);
			scoreTxt.text = score.ToString();
				}
		if (countTime == 10) {
			if(score == 10)
			win.SetActive(true);
			eat = false;
		}

		if (score == 5) {
			navAgent.speed = 5;
				}
	}


	public void ReturnMenu () {
		// Static fields survive scene loads, so score is cleared before returning.
		score = 0;
		Application.LoadLevel("MainMenu");
	}

}
