using UnityEngine;

public class LoadingScreen : MonoBehaviour {
	
	private Canvas _loadingCanvas;
	
	private GameObject _centerImage;
	public LoadingScreen()
	{
	}
	
	private void Awake()
	{
		_loadingCanvas = this.GetComponent<Canvas>();
		//this is if wanting to perist between levels
		DontDestroyOnLoad(this.gameObject);
		
	}
	
	// Update is called once per frame
	private void Update()
	{
		
		if(Application.isLoadingLevel)
		{
			_loadingCanvas.enabled = true;
			
			
		}else
		{
			_loadingCanvas.enabled = false;
		}
		
	}
}
