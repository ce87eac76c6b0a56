/*
 * Builds the square letter grid for a game level and handles moving on to the next level. Awake
 * calls DownloadFromSQL, reads the static DownloadSQL.GroupingOfGame into
 * StringValues.arrangement, and pads it with leading commas to a square length. Start then creates
 * one row per side of the square. Each row coroutine fills its cells by reading that shared string
 * at the static Count index. One second later the layout groups are switched off and the padding
 * cells are hidden. LoadNextLevel either reloads this scene for the next level or, after a pack's
 * last level, updates the unlocked pack, saves and leaves.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameVerticalArragnge : MonoBehaviour
{

    /// <summary>
    /// Length of the padded arrangement. Its square root, rounded up, is both the number of rows
    /// and the number of cells per row.
    /// </summary>
    private int length;
    private HorizontalLayoutGroup[] HLay;
    /// <summary>
    /// Padding cells. They are deactivated only after the layout groups are off, so they keep their
    /// slots in the grid.
    /// </summary>
    private List<GameObject> blocks_to_not_show;
    public Sprite blank;
    /// <summary>
    /// Read position in StringValues.arrangement, shared by every row coroutine. AddHorizentleOB
    /// resets it to 0 before building.
    /// </summary>
    public static int Count = 0;
    /// <summary>
    /// Name looked up with GameObject.Find to parent the rows, so an object with this name must
    /// exist in the scene.
    /// </summary>
    private string Parrent = "Vertical";
    private string HorizentleLayOut = "HorizentleIngame";
    private DownloadSQL downloadSql = new DownloadSQL();
    private string ButtonsInGame = "ButtonInGame";

    // Use this for initialization
    void Awake()
    {
        blocks_to_not_show = new List<GameObject>();
        GetComponent<VerticalLayoutGroup>().enabled = true;
        // The grouping is read from the static DownloadSQL.GroupingOfGame right after this call,
        // so it must be filled by the time the call returns.
        downloadSql.DownloadFromSQL();
        print(DownloadSQL.WordOfGame);
        print(DownloadSQL.GroupingOfGame);

        StringValues.arrangement = DownloadSQL.GroupingOfGame;

        // Only the first space is removed; any further spaces stay and become grid cells.
        if (StringValues.arrangement.Contains(" "))
        {
            int index = StringValues.arrangement.IndexOf(" ");
            StringValues.arrangement = StringValues.arrangement.Remove(index, 1);
        }

        int letter_counts = StringValues.arrangement.Length;
        int extra_commas;

        // Each branch prepends commas to reach the next square size (4, 9, 16, 25, 36 or 49). For
        // example, 7 letters get 2 commas, giving 9 characters and a 3x3 grid, and 1 to 3 letters
        // pad to a 2x2 grid. A length of 0, an exact square, or more than 48 is left unchanged.
        // Because the commas go in front, blank cells fill the first cells of the top row.
        if (letter_counts > 0 && letter_counts < 4)
        {
            extra_commas = 4 - letter_counts;
            for (int i = 0; i < extra_commas; i++)
            {
                StringValues.arrangement = "," + StringValues.arrangement;
            }
        }
        else if (letter_counts > 4 && letter_counts < 9)
        {
            extra_commas = 9 - letter_counts;
            for (int i = 0; i < extra_commas; i++)
            {
                StringValues.arrangement = "," + StringValues.arrangement;
            }
        }
        else if (letter_counts > 9 && letter_counts < 16)
        {
            extra_commas = 16 - letter_counts;
            for (int i = 0; i < extra_commas; i++)
            {
                StringValues.arrangement = "," + StringValues.arrangement;
            }
        }
        else if (letter_counts > 16 && letter_counts < 25)
        {
            extra_commas = 25 - letter_counts;
            for (int i = 0; i < extra_commas; i++)
            {
                StringValues.arrangement = "," + StringValues.arrangement;
            }
        }
        else if (letter_counts > 25 && letter_counts < 36)
        {
            extra_commas = 36 - letter_counts;
            for (int i = 0; i < extra_commas; i++)
            {
                StringValues.arrangement = "," + StringValues.arrangement;
            }
        }
        else if (letter_counts > 36 && letter_counts < 49)
        {
            extra_commas = 49 - letter_counts;
            for (int i = 0; i < extra_commas; i++)
            {
                StringValues.arrangement = "," + StringValues.arrangement;
            }
        }
        Debug.LogWarning(StringValues.arrangement);
    }

    void Start()
    {
        AddHorizentleOB();
    }

    public void AddHorizentleOB()
    {
        // Reset so the rows read the string from its first character each time the grid is built.
        Count = 0;
        length = StringValues.arrangement.Length;
        // Example: a 9-character arrangement gives ceil(sqrt(9)) = 3 rows.
        for (int i = 0; i < Mathf.CeilToInt(Mathf.Sqrt(length)); i++)
        {
            GameObject OB = Instantiate(Resources.Load(HorizentleLayOut), Vector3.zero, Quaternion.identity) as GameObject;
            OB.transform.SetParent(GameObject.Find(Parrent).transform);
            OB.transform.localScale = Vector3.one;
            OB.transform.position = Vector3.zero;
            // CreateBlocks has no yield before its loop ends, so each row is fully filled here, in
            // creation order. Count carries over from row to row: the first row takes characters 0
            // to n-1, the next n to 2n-1.
            StartCoroutine(CreateBlocks(OB));
        }
        // Started after all rows exist, so the layout freeze happens one second after the whole
        // grid is built.
        StartCoroutine(DisableLay());
    }

    IEnumerator CreateBlocks(GameObject Horizontal)
    {
        int limit = Mathf.CeilToInt(Mathf.Sqrt(length));
        for (int j = 0; j < limit; j++)
        {
            GameObject GOB = Instantiate(Resources.Load(ButtonsInGame), Vector3.zero, Quaternion.identity) as GameObject;
            GOB.transform.SetParent(Horizontal.transform);
            GOB.transform.localScale = Vector3.one;
            // Count runs across all rows and reaches length after the last cell of the last row.
            string letter = StringValues.arrangement.Substring(Count, 1);
            // A comma marks padding: the cell gets the blank sprite on every image and no text,
            // and it is queued to be hidden later.
            if (letter == ",")
            {
                Image[] img_collection = GOB.GetComponentsInChildren<Image>();
                foreach (Image image in img_collection)
                {
                    image.sprite = blank;
                }

                blocks_to_not_show.Add(GOB);
                GOB.GetComponentInChildren<Text>().text = string.Empty;
            }
            else
            {
                GOB.GetComponentInChildren<Text>().text = letter;
            }

            Count++;
        }
        yield return Horizontal;
    }

    public void LoadNextLevel()
    {
        // CurrentLevel holds the level's global index across all packs, as set from the level
        // grid.
        StringValues.CurrentLevel++;

        // LevelInGridProperties.Level starts at the pack's start index and grows by one per level
        // cell created, so it ends one past the pack's last level. Below that value, the same
        // scene reloads for the next level.
        if (StringValues.CurrentLevel < LevelInGridProperties.Level)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
        else
        {
            // This runs after the pack's last level. Scene 2 is requested, and the calls below
            // still run in this same call.
            Application.LoadLevel(2);
            LevelPackunlockCheck(StringValues.LevelUnlocked - 1);  //method get called to check for next packlock limit for unlocking the next level pack
            AdBanner.needInter = true;  //here it is set to true so that when we click back button in the game after completing all the levels in current level pack then this will control the printing of the interstitial ad
            StringValues.SaveData();
        }
    }

    //method to unlock next levelpack
    private void LevelPackunlockCheck(int value)
    {
        // Maps value onto the cumulative pack limits in LevelPackSelectScript.LevelPackCheck: the
        // result is 1 plus the number of limits at or below value. Example: value 40 falls in [40,
        // 60) and gives 3, and value 19 gives 1. A value of 580 or more matches no branch and
        // leaves LevelPackUnlocked as it was.
        if (value < LevelPackSelectScript.LevelPackCheck[0])
        {
            StringValues.LevelPackUnlocked = 1;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[0] && value < LevelPackSelectScript.LevelPackCheck[1])
        {
            StringValues.LevelPackUnlocked = 2;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[1] && value < LevelPackSelectScript.LevelPackCheck[2])
        {
            StringValues.LevelPackUnlocked = 3;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[2] && value < LevelPackSelectScript.LevelPackCheck[3])
        {
            StringValues.LevelPackUnlocked = 4;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[3] && value < LevelPackSelectScript.LevelPackCheck[4])
        {
            StringValues.LevelPackUnlocked = 5;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[4] && value < LevelPackSelectScript.LevelPackCheck[5])
        {
            StringValues.LevelPackUnlocked = 6;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[5] && value < LevelPackSelectScript.LevelPackCheck[6])
        {
            StringValues.LevelPackUnlocked = 7;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[6] && value < LevelPackSelectScript.LevelPackCheck[7])
        {
            StringValues.LevelPackUnlocked = 8;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[7] && value < LevelPackSelectScript.LevelPackCheck[8])
        {
            StringValues.LevelPackUnlocked = 9;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[8] && value < LevelPackSelectScript.LevelPackCheck[9])
        {
            StringValues.LevelPackUnlocked = 10;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[9] && value < LevelPackSelectScript.LevelPackCheck[10])
        {
            StringValues.LevelPackUnlocked = 11;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[10] && value < LevelPackSelectScript.LevelPackCheck[11])
        {
            StringValues.LevelPackUnlocked = 12;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[11] && value < LevelPackSelectScript.LevelPackCheck[12])
        {
            StringValues.LevelPackUnlocked = 13;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[12] && value < LevelPackSelectScript.LevelPackCheck[13])
        {
            StringValues.LevelPackUnlocked = 14;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[13] && value < LevelPackSelectScript.LevelPackCheck[14])
        {
            StringValues.LevelPackUnlocked = 15;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[14] && value < LevelPackSelectScript.LevelPackCheck[15])
        {
            StringValues.LevelPackUnlocked = 16;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[15] && value < LevelPackSelectScript.LevelPackCheck[16])
        {
            StringValues.LevelPackUnlocked = 17;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[16] && value < LevelPackSelectScript.LevelPackCheck[17])
        {
            StringValues.LevelPackUnlocked = 18;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[17] && value < LevelPackSelectScript.LevelPackCheck[18])
        {
            StringValues.LevelPackUnlocked = 19;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[18] && value < LevelPackSelectScript.LevelPackCheck[19])
        {
            StringValues.LevelPackUnlocked = 20;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[19] && value < LevelPackSelectScript.LevelPackCheck[20])
        {
            StringValues.LevelPackUnlocked = 21;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[20] && value < LevelPackSelectScript.LevelPackCheck[21])
        {
            StringValues.LevelPackUnlocked = 22;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[21] && value < LevelPackSelectScript.LevelPackCheck[22])
        {
            StringValues.LevelPackUnlocked = 23;
        }
    }

    IEnumerator DisableLay()
    {
        // The wait lets the layout groups place the rows and cells before they are switched off.
        yield return new WaitForSeconds(1);
        DisableLayOutGrouping();
    }

    /// <summary>
    /// Turning off the layout groups freezes the current cell positions. Only then are the padding
    /// cells deactivated, because an active layout group skips inactive children and would close
    /// the gaps they leave.
    /// </summary>
    public void DisableLayOutGrouping()
    {
        HLay = GetComponentsInChildren<HorizontalLayoutGroup>();
        foreach (HorizontalLayoutGroup lay in HLay)
        {
            lay.enabled = false;
        }
        GetComponent<VerticalLayoutGroup>().enabled = false;
        foreach (GameObject blocks in blocks_to_not_show)
        {
            blocks.SetActive(false);
        }
    }

}
