/*
 * Tweens the buttons in on staggered delays, spins the circle, attaches eating and final behaviour
 * to Bg, and drops the DONTDestory component from Cookies. Home and Replay destroy Cookies before
 * loading scene 0 or 1, and Escape also destroys it.
 */
using UnityEngine;
using DG.Tweening;

public class Scene5 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		GameObject.Find ("TapToEat").transform.DOMoveY (2.32f, 0.5f, false).SetEase (Ease.OutBack).SetDelay (1f);
		GameObject.Find ("Replay").transform.DOMove (new Vector3 (-1.557796f, 1.106765f, 0), 1f, false).SetEase (Ease.OutBack).SetDelay (4f);
		GameObject.Find ("Rate").transform.DOMove (new Vector3 (1.570037f, 1.106765f, 0), 1f, false).SetEase (Ease.OutBack).SetDelay (5f);
		GameObject.Find ("Home").transform.DOMove (new Vector3 (0f, 1.4f, 0), 1f, false).SetEase (Ease.OutBack).SetDelay (7f);
		iTween.RotateBy (GameObject.Find ("Circle"), iTween.Hash ("z", 360f, "loop", iTween.LoopType.loop, "easetype", iTween.EaseType.linear, "speed", 100));
		GameObject.Find ("Bg").AddComponent<EatScript> ();
		GameObject.Find ("Bg").AddComponent<FinalScene> ();
		// This ends its Escape handler, but Cookies still persists across loads, which is why Home
		// and Replay destroy it themselves.
		Destroy (GameObject.Find ("Cookies").GetComponent<DONTDestory> ());
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			Destroy(GameObject.Find("Cookies"));

		}

	}
	void Home(){
		Destroy(GameObject.Find("Cookies"));
		Application.LoadLevel (0);
	}
	void Rate(){
		// Opens an external store page.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.calderia.pasta.maker");
	}
	void Replay(){
		Destroy(GameObject.Find("Cookies"));
		Application.LoadLevel(1);
	}
}
