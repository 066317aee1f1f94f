using UnityEngine;

public class DONTDestory : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The object persists across scene loads until destroyed explicitly.
		DontDestroyOnLoad (gameObject);
		
	}
	
	// Update is called once per frame
	void Update () {
		// While this object exists, a press of Escape returns to scene 0 from any scene.
		if(Input.GetKeyDown(KeyCode.Escape)){
			UnityEngine.SceneManagement.SceneManager.LoadScene(0);
		}
	}
}
