/*
 * Animates the title screen and handles its buttons. On Start, the title drops in and the Play
 * button slides in after two seconds. The button then pulses forever, and the title shakes in a
 * loop after a four second delay. Background music starts only if it is not already playing. The
 * Escape key quits the app. Play waits two seconds, then loads the scene after this one in the
 * build order. More and Policy open external web pages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Scene1 : MonoBehaviour
{
	//===============================================================================
	//                              Unity Function
	//===============================================================================
	#region --------------- Unity API ---------------

	// Use this for initialization
	void Start()
	{
		GameObject.Find("Title").transform.DOMoveY(-1.537776f, 2f).SetEase(Ease.OutBack);
		GameObject.Find("Play").transform.DOMove(new Vector3(0.7749508f, -0.03186554f, 0), 1f).SetEase(Ease.OutBack).SetDelay(2);

		// This check keeps music that is already playing from starting over when the scene loads.
		if(GameObject.Find("MainBgSound").GetComponent<AudioSource>().isPlaying == false)
		{
			GameObject.Find("MainBgSound").GetComponent<AudioSource>().Play();

		}

		// A loop count of -1 makes the pulse repeat forever, and each cycle restarts from the
		// original scale.
		GameObject.Find("Play").transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 1f).SetEase(Ease.OutBack)
			.SetDelay(2).SetLoops(-1, LoopType.Restart).Restart();

		// The shake begins after the title has finished its two second drop.
		GameObject.Find("Title").transform.DOShakePosition(2, 1, 1, 5, false, false).SetLoops(-1).SetDelay(4);
	}

	// Update is called once per frame
	void Update()
	{
		// On Android the back button arrives as Escape; only a new press quits, not one held
		// from the scene before.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	#endregion

	//===============================================================================
	//                              Private Functions
	//===============================================================================
	#region -------------- Private Functions --------------

	void Play()
	{
		StartCoroutine(PlayBtn());
	}
	IEnumerator PlayBtn()
	{
		// The two second wait gives any button feedback time to play before the scene changes.
		yield return new WaitForSeconds(2);

		// This requires the next scene to exist in the build settings after the current one.
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
	}
	void More()
	{
		// Opens the store search page in an external app or browser.
		Application.OpenURL("https://play.google.com/store/search?q=sampledev");
	}
	void Policy()
	{
		Application.OpenURL("http://www.sampledev.example/privacy-policy/");
	}
	#endregion
}
