using UnityEngine;

public class LoadingScreenManager : MonoBehaviour 
{

	public string _currentScene;
	
	private LoadingScreen _loadingScreen;
	public LoadingScreenManager()
	{
	}
	
	private void Awake()
	{
		_currentScene = Application.loadedLevelName;
		
		_loadingScreen = this.GetComponent<LoadingScreen>();
	}
	
	// Update is called once per frame
	private void Update()
	{
		//only called when a level start to loading
		if(_currentScene != Application.loadedLevelName)
		{
			//toggle the loading screen
			_loadingScreen.enabled = false;
			_loadingScreen.enabled = true;
			
			//GoogleAnalytics Screen Tracking
			AndroidGoogleAnalytics.instance.SendView(Application.loadedLevelName);
			//update the scene string
			_currentScene = Application.loadedLevelName;
			
			
		}	
	}
}
