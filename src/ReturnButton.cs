/*
 * Sends the player back to the stage picker when its TapButton on the same GameObject is tapped,
 * showing the loading object first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReturnButton : MonoBehaviour, TapButtonDelegate {

	public GameObject loading;

	// Use this for initialization
	void Start () {
		this.gameObject.GetComponent<TapButton> ().tapButtonDelegate = this;
	}

	public void UserDidTapButton(TapButton button)
	{
        loading.SetActive(true);
        if (SceneManager.GetSceneByName("LevelSelect").isLoaded)
            SceneManager.UnloadScene("LevelSelect");

        // Single-mode loading replaces the open level scene with LevelSelect.
        SceneManager.LoadScene("LevelSelect");
	}
}
