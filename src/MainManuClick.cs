/*
 * Main menu handlers: buttons show the loading text and load a scene asynchronously, another opens
 * a store search URL, and Escape quits.
 */
using UnityEngine;
using System.Collections;

public class MainManuClick : MonoBehaviour {

	public GameObject loadingTxt;

	void Start() {
	
		// Hidden at start so it appears only once a scene load begins.
		loadingTxt.SetActive (false);

	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
	}

	public void PlayHays()
	{
		loadingTxt.SetActive (true);

		StartCoroutine (LoadLevelStart ("Point2Move"));
	}

	public void PlayFreeCamera()
	{
		loadingTxt.SetActive (true);

		StartCoroutine (LoadLevelStart ("Menu"));
	}

	public  void GoToMarket()
	{
		Application.OpenURL ("market://search?q=pub:BrariDor");
	}
	IEnumerator LoadLevelStart(string level)
	{
		AsyncOperation async = Application.LoadLevelAsync (level);
		yield return async;
	}
}
