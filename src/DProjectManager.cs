using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The ad-break scene: opens the level that the level selection stored.
/// </summary>
public class DProjectManager : MonoBehaviour {

	public static string loadSceneNumber;

	void Start () {
		SceneManager.LoadScene (loadSceneNumber);
	}
}
