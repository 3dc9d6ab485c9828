/*
 * Each click on this object toggles the horse's shared eat flag.
 */
using UnityEngine;

public class HayOnClick : MonoBehaviour {

	private bool click;

	void OnMouseDown()
	{
		if (click) {
			HorseCtrlClick.eat = false;
			click =false;
		} else {
			HorseCtrlClick.eat = true;
			click = true;
		}
	}
}
