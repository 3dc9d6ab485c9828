/*
 * Plays a random horse animation on click for about two seconds, and switches to eating while the
 * static eat flag that HayOnClick toggles is set.
 */
using UnityEngine;

public class HorseCtrlClick : MonoBehaviour {

	private Animator anim;
	private int nRandom;
	public static bool eat = false;

	public int countTime;

	public float timer = 1f;
	public int time = 2;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		eat = false;
	}


	// Update is called once per frame
	void Update () {

		if (nRandom > 0)
		{
			TimerUpdate();
		}
		else
		{
			anim.SetInteger ("animToPlay", 0);
		}

		if(eat)
		{
			anim.SetInteger ("animToPlay", 0);
			anim.SetBool("eat",true);
		}
		else
		{
			anim.SetBool("eat",false);
		}

	}

	void OnMouseDown()
	{



		if (nRandom == 0 && !eat) {
		
		// Integer Range excludes the upper bound, so nRandom is 0 to 4; a 0 starts no timer, and
		// Update resets the animation next frame.
		nRandom = Random.Range (0, 5);

		anim.SetInteger ("animToPlay", 1);

		switch (nRandom) {
				
		case 1:
			anim.SetInteger ("animToPlay", 1);
			break;
				
		case 2:
			anim.SetInteger ("animToPlay", 2);
			break;
				
		case 3:
			anim.SetInteger ("animToPlay", 3);
			break;
				
		case 4:
			anim.SetInteger ("animToPlay", 4);
			break;

		}

		}
	}

	private void TimerUpdate()
	{
		if (countTime < time) 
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

		// Each count takes just over one second because timer restarts at 1 after reaching zero,
		// so the clip ends after about two seconds.
		if (countTime == 2) {
			nRandom = 0;
			countTime = 0;
		}
	}
}
