/*
 * On start, reports the loaded level to LevelManager, preferring the set display name over the
 * scene name.
 */
using UnityEngine;

public class LevelControl : MonoBehaviour {

	
	public string prettyUiLevelName = string.Empty;
	
	private void Start() {
		if (LevelManager.Instance) {
			LevelManager.Instance.LevelLoaded(prettyUiLevelName != string.Empty ? prettyUiLevelName : Application.loadedLevelName);
		}
	}
	
	
	
}
