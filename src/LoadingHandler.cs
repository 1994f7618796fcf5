using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sits in the loading scene and loads the scene that the previous one named in
/// GameEnums._SceneToLoad.
/// </summary>
public class LoadingHandler : MonoBehaviour {
	void Start(){
		SceneManager.LoadScene (GameEnums._SceneToLoad);
	}
}
