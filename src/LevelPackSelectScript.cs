/*
 * Runs the level pack selection screen. Awake loads the pack sprites and hands them to
 * LvPackGridArrangement through its static field. It also creates one card per pack title and
 * derives each pack's level count from the cumulative limits in LevelPackCheck. Clicking an
 * unlocked card stores that pack's start index, level count, points per level, number and title in
 * static fields, then loads scene 3, where the level grid reads them. Escape or BackScene returns
 * to scene 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelPackSelectScript : MonoBehaviour {

    public GoogleAnalyticsV3 googleAnalytics;
    /// <summary>
    /// Points awarded per level in the chosen pack, set by LoadLevelPack.
    /// </summary>
    public static int AddPoint = 0;

    public GameObject levelpackprefab;


    private Sprite[] LevelSprite;
    /// <summary>
    /// Levels per pack, filled in Awake from differences of LevelPackCheck: 20 for each of the
    /// first five packs, 24 for the sixth, and 34 for the last.
    /// </summary>
    private int[] LevelsInScene = new int[23];
    public Texture2D texture;
    private int loadBackScene = 0;
    private string[] LevelPackTitle = new string[] { "Fish", "Honey Bee", "Crab" , "Shark", "Bee", "Hydra", "Dolphin", "Jelly Fish", "Rat", "Sparrow", "Eagle", "Cat", "Goat", "Parrot", "Tiger", "Panda", "Snake", "Pigeon", "Cow", "Wolf", "Horse", "Lion", "Dog"};
    private string[] gridSize = new string[] {"Size 2x2", "Size 3x3", "Size 3x3", "Size 3x3", "Size 3x3", "Size 4x4", "Size 4x4", "Size 4x4", "Size 4x4", "Size 4x4"
                                                ,"Size 5x5","Size 5x5","Size 5x5","Size 5x5","Size 5x5","Size 6x6","Size 6x6","Size 6x6","Size 6x6","Size 6x6"
                                               ,"Size 7x7","Size 7x7","Size 7x7"};
    /// <summary>
    /// Points for a whole pack. LoadLevelPack divides this by the pack's level count.
    /// </summary>
    private int[] LevelpackPoint = new int[] { 80, 160, 240, 320, 400, 560, 720, 900, 1120, 1400, 1700, 2140, 2400, 2800, 3300, 3750, 4100, 4500, 4950, 5400, 5800, 6240, 6600};
    /// <summary>
    /// Global index of the chosen pack's first level, read by the level grid scene.
    /// </summary>
    public static int DatabaseStartIndex = 0;
    // values are limit for unlocking levelpack     {index1--0+20, index2--20+20, index3--40+20, index4--60+20, index5--80+20, index6--100+24, 
                                                   //index7--124+24, index8--148+24, index9--172+24, index10--196+24, index11--220+24...index12--244+24,
                                                   // index13--268+24, index14--292+24, index15--316+24, index16--340+28...index17--368+28, index18--396+28, 
                                                   // index19--424+28, index20--452+28, index21--480+33...index22--513+33, index23--546+34}
    public static int[] LevelPackCheck = new int[] {20, 40, 60, 80, 100, 124, 148, 172, 196, 220, 244, 268, 292, 316, 340, 368, 396, 424, 452, 480, 513, 546, 580};


    private IEnumerator creatSubLevel(GameObject go, int i)
    {
        go.name = string.Empty + (i + 1);
        go.transform.SetParent(transform);
        // SetParent keeps the world transform by default, so the scale is reset to 1 under the new
        // parent.
        go.transform.localScale = new Vector3(1f, 1f, 1f);

        Button bt = go.GetComponent<Button>();
        // i is this call's own parameter, so each card's lambda captures its own pack number, i +
        // 1.
        bt.onClick.AddListener(() => { LoadLevelPack(i + 1); });

        // Passing true includes inactive children, so the named parts are found even when
        // disabled.
        Transform[] tr = go.GetComponentsInChildren<Transform>(true);
        for (int j = 0; j < tr.Length; j++)
        {
            if (tr[j].gameObject.name == "Title")
            {
                // Each array is bounds-checked, so a card past an array's end keeps the prefab's
                // value for that field.
                if (i < LevelPackTitle.Length)
                {
                    tr[j].GetComponent<Text>().text = LevelPackTitle[i].ToUpper();
                }
            }
            else if (tr[j].gameObject.name == "SIZE")
            {
                if (i < gridSize.Length)
                {
                    tr[j].GetComponent<Text>().text = gridSize[i];
                }
            }
            else if (tr[j].gameObject.name == "Point")
            {
                if (i < LevelpackPoint.Length)
                {
                    tr[j].GetComponent<Text>().text = LevelpackPoint[i] + string.Empty;
                }
            }
            else if (tr[j].gameObject.name == "Icon")
            {
                if (i < LevelSprite.Length)
                {
                    tr[j].GetComponent<Image>().sprite = LevelSprite[i];
                }
            }
            else if (tr[j].gameObject.name == "Fad")
            {
                // i is zero-based, so packs 1 to LevelPackUnlocked lose their fade overlay. The
                // remaining cards set it from this component's own enabled flag.
                if (i < StringValues.LevelPackUnlocked)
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
        // Loads every sprite at the Resources path equal to the texture's name. Cards and level
        // cells pick from them by pack index.
        LevelSprite = Resources.LoadAll<Sprite>(texture.name);
        LvPackGridArrangement.SubLevelSprite = LevelSprite;
        for (int i = 0; i < LevelPackTitle.Length; i++)
        {
            GameObject item = Instantiate(levelpackprefab) as GameObject;
            // The coroutine has no yield before its end, so each card is set up immediately, in
            // title order.
            StartCoroutine(creatSubLevel(item, i));
        }

        // Example: LevelsInScene[5] = 124 - 100 = 24, while entry 0 is taken directly as 20.
        for (int j = 0; j < LevelsInScene.Length; j++)
        {
            if (j == 0)
            {
                LevelsInScene[0] = LevelPackCheck[0];
            }
            else
            {
                LevelsInScene[j] = LevelPackCheck[j] - LevelPackCheck[j - 1];
            }
        }

        googleAnalytics.LogScreen(new AppViewHitBuilder()
              .SetScreenName("SelectLevelPack")
              .SetCustomDimension(1, "SelectLevelPack"));
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(loadBackScene);
        }
    }


    public void LoadLevelPack(int levelPack)
    {
        // A locked pack is ignored: nothing is stored and no scene loads.
        if (levelPack <= StringValues.LevelPackUnlocked)
        {
            // Example: pack 3 starts at 20 + 20 = 40, which equals LevelPackCheck[1].
            DatabaseStartIndex = GetStartIndex(levelPack);
            StringValues.LevelsInCurrentlevelPack = LevelsInScene[levelPack - 1];
            // Integer division: pack 6 gives 560 / 24 = 23, and the remainder is dropped.
            AddPoint = LevelpackPoint[levelPack - 1] / LevelsInScene[levelPack - 1];
            StringValues.CurrentLevelPack = levelPack;
            StringValues.CurretLevelPackTitle = LevelPackTitle[levelPack - 1];
            Application.LoadLevel(3);

            googleAnalytics.LogEvent(new EventHitBuilder()
                  .SetEventCategory("SelectLevelPack")
                  .SetEventAction(StringValues.CurretLevelPackTitle));
        }

    }


    public void BackScene()
    {
        Application.LoadLevel(loadBackScene);
    }

    /// <summary>
    /// Sums the level counts of all packs before value. Pack 1, or any value below 2, gives 0.
    /// </summary>
    private int GetStartIndex(int value)
    {
        int startIndex = 0;
        if (value > 1)
        {
            for (int i = 0; i < (value - 1); i++)
            {
                startIndex += LevelsInScene[i];
            }
        }
        else
        {
            startIndex = 0;
        }

        print("startIndex" + startIndex);
        return startIndex;
    }
}
