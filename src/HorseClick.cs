/*
 * Clicking this object's collider shows the loading text and starts loading the Point2Move scene
 * asynchronously.
 */
using UnityEngine;
using System.Collections;

public class HorseClick : MonoBehaviour {

	public GameObject loadingTxt;

	void OnMouseDown()
	{
		loadingTxt.SetActive (true);

		StartCoroutine (LoadLevelStart ("Point2Move"));
	}
	
	IEnumerator LoadLevelStart(string level)
	{
		AsyncOperation async = Application.LoadLevelAsync (level);
		yield return async;
	}
}
