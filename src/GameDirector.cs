/*
 * Swaps prefab-built scenes one at a time, with an optional transition. Callers queue a scene name
 * through loadWithScene or replaceScene. Update then instantiates that prefab as a paused pending
 * scene. On the following frame it destroys the current scene and resumes the pending one. With a
 * transition, the entry effect's callback does the instantiating, and the exit effect, started
 * after the swap, clears the transition state through its own callback.
 */
using UnityEngine;

public class GameDirector : MonoBehaviour {
	
//============================================================================
//	ENUMS
//============================================================================
	public enum SceneTransitionTypes{
		Fade
	}
	
//============================================================================
//	INNER CLASSES
//============================================================================
	[System.Serializable]
	public class SceneData{
		public string _sceneName;
		public GameObject _scenePrefab;
	}

//============================================================================
//	PUBLIC/INTERNAL FIELDS
//============================================================================
	public SceneData[] mArrScenes;
	/// <summary>
	/// Index into mArrScenes of the entry that getScenePrefab last matched; it is set when the
	/// prefab is looked up, a frame before the swap.
	/// </summary>
	public int mCurrentLoadedSceneIndex;
	
	public string mFirstScene = string.Empty;
//============================================================================
//	PRIVATE/PROTECTED FIELDS
//============================================================================
	private static GameDirector mInstance =null;
	private SceneBase _scene;
	
	/// <summary>
	/// An empty string means no load is pending; loadNextScene clears it once the prefab has been
	/// instantiated.
	/// </summary>
	private string _nextSceneToLoad = string.Empty;
	private SceneBase _nextScene;
	private bool isSceneTransitionEnabled;
	/// <summary>
	/// Stays true from the start of a load until the swap (no transition) or until the exit
	/// callback (with one), so a newly queued name waits.
	/// </summary>
	private bool isTransitionStarted;
	
	private SceneTransition _currentSceneTransition;
	private SceneTransitionTypes _currentScenTransitionType;

	/// <summary>
	/// Assigned only in Start, so it is null until this component has started.
	/// </summary>
	public static GameDirector Instance {
		get {
			return mInstance;
		}	
	}
	
	// Use this for initialization
	void Start () {
		mInstance = this;
		loadWithScene(mFirstScene);
	}
	
	// Update is called once per frame
	void Update () {
		// A pending scene exists only after loadNextScene has run, so a load without a transition
		// takes two frames: instantiate in one, swap in the next.
		if(_nextScene != null){
			removePreviousScene();
			
			if(isSceneTransitionEnabled)
				_currentSceneTransition.startSceneTransitionExit();
			else
				isTransitionStarted = false;
		}	
	
		if(_nextSceneToLoad != string.Empty && !isTransitionStarted){ //while loading/unloading another scene not required to load new scene, so check for transition started
			isTransitionStarted = true;
			if(isSceneTransitionEnabled)
				_currentSceneTransition.startSceneTransitionEntry();
			else
				loadNextScene();
		}
	}
	
	void removePreviousScene(){
		if(_scene != null){
			_scene.destroyScene();
			DestroyObject(_scene.transform.root.gameObject);
		}
		
		_scene = _nextScene;
		_nextScene = null;
		// The newcomer was paused by loadNextScene, so it is resumed before being told that
		// loading is complete.
		_scene.resumeTheScene();
		
		_scene.sceneLoadComplete();
	}
	
	void loadNextScene(){
		_nextScene = ((GameObject)Instantiate(getScenePrefab(_nextSceneToLoad))).GetComponent<SceneBase>();
		_nextScene.gameObject.SetActive(true);
		_nextSceneToLoad = string.Empty;
		_nextScene.pauseTheScene();
	}
	
	public void loadWithScene(string sceneName){
		Application.targetFrameRate = 60;
		_nextSceneToLoad = sceneName;
	}
	
	public void loadWithScene(string sceneName, SceneTransitionTypes sceneTransition, float duration){
		isSceneTransitionEnabled = true;
		_currentScenTransitionType = sceneTransition;
		createSceneTransition(duration);
		
		loadWithScene(sceneName);
	}
	
	/// <summary>
	/// Unlike loadWithScene, this pauses the current scene at once, so a scene must already be
	/// loaded.
	/// </summary>
	public void replaceScene(string sceneName){
		_nextSceneToLoad = sceneName;
		_scene.pauseTheScene();
	}
	
	public void replaceScene(string sceneName, SceneTransitionTypes sceneTransition, float duration){
		// The flag is cleared when the exit transition completes, so later plain loads skip it.
		isSceneTransitionEnabled = true;
		_currentScenTransitionType = sceneTransition;
		createSceneTransition(duration);
		
		replaceScene(sceneName);
	}
	
	void createSceneTransition(float duration){
		GameObject tempSceneTransitionGO = new GameObject();
		tempSceneTransitionGO.name = "Scene Transition GameObject";
		
		tempSceneTransitionGO.transform.parent = transform;

		switch(_currentScenTransitionType){
			case SceneTransitionTypes.Fade:
				_currentSceneTransition = tempSceneTransitionGO.AddComponent<SceneTransitionFade>();
				break;
		}
		
		// The entry callback instantiates the next scene, and the exit callback ends the
		// transition.
		_currentSceneTransition.create(sceneTransitionEntryCompleted, sceneTransitionExitCompleted, duration);
	}
	
	void destroySceneTransition(){
		if(_currentSceneTransition == null)
			return;

		DestroyObject(_currentSceneTransition.gameObject);
		_currentSceneTransition = null;
	}
	
	public void sceneTransitionEntryCompleted(){
		loadNextScene();
	}
	
	public void sceneTransitionExitCompleted(){
		destroySceneTransition();
		isTransitionStarted = false;
		isSceneTransitionEnabled = false;
	}
	
	public void pauseTheGame(){
		_scene.pauseTheScene();
	}
	
	public void resumeTheGame(){
		_scene.resumeTheScene();
	}
	
	private GameObject getScenePrefab(string sceneName){
		// A linear search by name: the first match wins on duplicate names, and null is returned
		// when no entry matches.
		for (int i = 0; i < mArrScenes.Length; i++) {
			if(mArrScenes[i]._sceneName ==sceneName){
				mCurrentLoadedSceneIndex = i;
				return mArrScenes[i]._scenePrefab;
			}		
		}
		return null;			
	}
}
