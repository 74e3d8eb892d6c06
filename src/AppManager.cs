/*
 * Keeps one persistent AppManager that survives scene loads and opens the main menu on start. It
 * then turns scene requests into actual scene loads, with two level-select aliases mapped onto one
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AppManager : MonoBehaviour {

	public static AppManager app;
	
	public string currentScene;
	
	void Awake ()
	{
		if(app == null)
		{
			DontDestroyOnLoad(gameObject);
			
			app = this;
		}
		else if(app != this)
		{
			Destroy(gameObject);
		}
	}
	
	void Start ()
	{
		
		LoadScene("Main Menu");
		
	}
	
	public void LoadScene(string scene)
	{
	
		// Both aliases load the Level Select scene. They differ only in the starting
		// currentLevelNumber written to DataManager: 0 for free, 13 for paid.
		if(scene == "Level Select Free")
		{
			currentScene = "Level Select";
			DataManager.data.currentLevelNumber = 0;
			scene = "Level Select";
		}
		
		if(scene == "Level Select Paid")
		{
			currentScene = "Level Select";
			DataManager.data.currentLevelNumber = 13;
			scene = "Level Select";
		}

		if(scene == "Main Menu")
		{
			currentScene = "Main Menu";
			scene = "Main Menu";
		}
			
		SceneManager.LoadScene(scene);

	}
	
}
