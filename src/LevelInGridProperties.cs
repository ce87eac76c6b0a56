using UnityEngine;
using UnityEngine.UI;

public class LevelInGridProperties : MonoBehaviour {

    public int currentLevel;
    UnityEngine.UI.Text[] LevelWord;
    public static int Level = 0;
    public int Current_Level;
	/// <summary>
	/// Reset to false by LvPackGridArrangement.Awake, so the start index is loaded once for each
	/// pack opened.
	/// </summary>
	public static bool DBStartIndexLoaded = false; // added to make sure that the index loads once only for each pack that is loaded
    private static int StageCounter;   // to store Level value in a private variable

    void Awake()
    {
        if (DBStartIndexLoaded == false) 
        {
            // Level is incremented by every level button in Start, so StageCounter keeps the
            // untouched pack start index.
            Level = LevelPackSelectScript.DatabaseStartIndex; // loads the dbStartingIndex value when the level pack is called
            DBStartIndexLoaded = true; // changed to true so that it doesnot load once loaded untill a new Pack is called!!
            StageCounter = Level; //store the Level in StageCounter now !!as Level getting incremented due to multiple GameObject creation!!
        }

    }

    void Start()
    {
        Button bt = GetComponent<Button>();
        bt.onClick.AddListener(() => { PlayLevelNow(); });

        Transform[] tr = GetComponentsInChildren<Transform>();
        // Requires the third Transform of the button (itself first) to hold a Text reading "Level
        // N"; Substring(6) keeps only N.
        string curr_sublevel =  tr[2].gameObject.GetComponent<Text>().text;
        // Converts a 1-based level inside the pack into a global 0-based index, for example "Level
        // 3" in a pack starting at 20 gives 22.
        currentLevel = int.Parse(curr_sublevel.Substring(6)) + StageCounter-1; // added StageCounter-1 for caluculation the sublevel in a pack
		
		print (curr_sublevel + " int value " + currentLevel);
        Level++;
    }

    public void PlayLevelNow()
    {
        print("curr_sublevel " + currentLevel);
        print("stirngvalueslevel " + StringValues.LevelUnlocked);
        // Locked levels do nothing when clicked.
        if (currentLevel < StringValues.LevelUnlocked)
        {
            Application.LoadLevel(4);
            StringValues.CurrentLevel = currentLevel;
        }

    }
}
