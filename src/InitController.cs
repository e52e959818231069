/*
 * At startup, requests the banner from the object named Admob, then loads the title scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InitController : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        GameObject.Find("Admob").GetComponent<AdmobController>().RequestBanner();
        Application.LoadLevel("title");
    }
}
