/*
 * Builds the level grid for the chosen pack. Awake reads the start index, level count and title
 * that LevelPackSelectScript stored in static fields, then creates one cell per level. Each cell
 * is labelled with its number within the pack, and its fade overlay is hidden when its global
 * index is below StringValues.LevelUnlocked. Escape or GoBack loads scene 2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LvPackGridArrangement : MonoBehaviour {

    /// <summary>
    /// Replaced by LevelPackSelectScript with the sprites it loads, and indexed by pack number
    /// minus one.
    /// </summary>
    public static Sprite[] SubLevelSprite = new Sprite[23];
    /// <summary>
    /// Global index of the cell being created, starting at the pack's first level.
    /// </summary>
    private int checkIndex = 0;
    private int faddingIndex = 3;
    private int loadBackScene = 2;

    public Text LvPackTitle;
    public Image[] FaddingIMG;
    public Text[] LevelTitles;
    public GameObject sublevelPrefab;

    private IEnumerator creatSubLevel(GameObject go, int i, int Index)
    {
        go.name = string.Empty + (i + 1);
        go.transform.SetParent(transform);
        go.transform.localScale = new Vector3(1f, 1f, 1f);

        Transform[] tr = go.GetComponentsInChildren<Transform>(true);
        for (int j = 0; j < tr.Length; j++)
        {
            if (tr[j].gameObject.name == "Title")
            {
                // The text is "Level " plus the number. LevelInGridProperties strips these six
                // characters with Substring(6) and adds its stored start index minus one, giving
                // the same global index as checkIndex.
                tr[j].GetComponent<Text>().text = "Level " + (i + 1);
            }
            else if (tr[j].gameObject.name == "Logo")
            {
                if (StringValues.CurrentLevelPack <= SubLevelSprite.Length)
                {
                    tr[j].GetComponent<Image>().sprite = SubLevelSprite[StringValues.CurrentLevelPack - 1];
                }
            }
            else if (tr[j].gameObject.name == "Fad")
            {
                // Example: with start index 40 and LevelUnlocked 43, the cells with index 40, 41
                // and 42 (Level 1 to 3) are open.
                if (Index < StringValues.LevelUnlocked)
                {
                    tr[j].GetComponent<Image>().enabled = false;
                }
                else
                {
                    tr[j].GetComponent<Image>().enabled = enabled;
                }
            }
        }
        yield return go;
    }

    void Awake()
    {
        Debug.Log("sprite loaded length " + SubLevelSprite.Length);
        checkIndex = LevelPackSelectScript.DatabaseStartIndex;     //  checkIndex value updated to a variable of the LevelPackSelecScript
        LvPackTitle.text = StringValues.CurretLevelPackTitle;
        LevelInGridProperties.DBStartIndexLoaded = false; // changed to false so that it loads once untill a new Pack is called!!
 
        StringValues.Count = 1;

        // The flag reset above has to happen first, since Instantiate runs Awake on each new
        // active object straight away.
        for (int i = 0; i < StringValues.LevelsInCurrentlevelPack; i++)
        {
            GameObject item = Instantiate(sublevelPrefab) as GameObject;
            StartCoroutine(creatSubLevel(item, i, checkIndex));  
            checkIndex++;                                                                      //  checkIndex value is incremental every time it creates sublevel
        }

        for (int i = 0; i < (20 - StringValues.LevelsInCurrentlevelPack); i++)
        {
        }
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(loadBackScene);
        }
    }

    private void initialteObject()
    {

    }

    public void GoBack()
    {
        Application.LoadLevel(loadBackScene);
    }

}
