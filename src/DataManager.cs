/*
 * Persistent singleton that holds progress and settings, each stored with ES2 under its own key.
 * The first instance survives scene loads and loads every sprite under Resources/Sketches; later
 * duplicates destroy themselves. On Start it restores the saved values, or writes the current ones
 * if no save exists yet. Other scripts change its fields directly and call SaveGameData to store
 * them.
 */
using UnityEngine;

public class DataManager : MonoBehaviour {

	public static DataManager data;
	
	public Sprite[] allTextures;
	public Sprite[] allIcons;
	
	public int currentLevelNumber;
	public string currentLevelName;
	public bool[] levelLockedStatus;
	public int[] levelStarsEarned;
	public bool levelExtrasBought;
	
	public bool hintsOn;
	
	public int volume;
	//0 = OFF
	//1 = EFFECTS
	//2 = LOUD SFX
	//3 = MUSIC
	
	void Awake ()
	{
	
		if(data == null)
		{
			DontDestroyOnLoad(gameObject);
			data = this;
			allTextures = Resources.LoadAll<Sprite>("Sketches");
			
		}
		else if(data != this)
		{
			Destroy(gameObject);
		}
		
	}

	void Start ()
	{

		LoadGameData();
	
	}

	public void SaveGameData() {
	
		//SAVE
		ES2.Save(currentLevelNumber, "currentLevelNumber");
		ES2.Save(levelExtrasBought, "levelExtrasBought");
		ES2.Save(hintsOn, "hintsOn");
		ES2.Save(volume, "volume");

		ES2.Save(levelLockedStatus, "levelLockedStatus");
		ES2.Save(levelStarsEarned, "levelStarsEarned");
    
	}
	
	public void LoadGameData() {
	
		// Only the currentLevelNumber key decides whether a save exists. The other keys are then
		// read on the assumption that they were saved with it.
		if(ES2.Exists("currentLevelNumber") == true){
		//reload previous save 
    	
		//LOAD
		currentLevelNumber = ES2.Load<int>("currentLevelNumber");	
		levelExtrasBought = ES2.Load<bool>("levelExtrasBought");
		hintsOn = ES2.Load<bool>("hintsOn");
		volume = ES2.Load<int>("volume");
				
		// The loaded arrays replace the Inspector arrays, so their lengths come from the save.
		levelLockedStatus = ES2.LoadArray<bool>("levelLockedStatus");		
		levelStarsEarned = ES2.LoadArray<int>("levelStarsEarned");
		
		}
		else 
		{
		// On first run this writes the current Inspector values, so the next launch finds a save.
		SaveGameData();
		}
	
	}
	

}
