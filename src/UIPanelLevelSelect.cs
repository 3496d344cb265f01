/*
 * Builds the level select grid with two levels per row, and starts a typed level through the skip
 * field. Each grid item handles its own display and play click.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelLevelSelect : UIPanelBase
{
    public GameObject prefabRowObj;
    public Transform transParentGrid;
    public int maxLevelCount = 100;

    public InputField inputFieldLevelSkip;
    private List<GameObject> listAllGrid= new List<GameObject>();


    void Start()
    {
        Init();
    }

    void Update()
    {
    }

    void Init()
    {
        // Integer division drops an odd last level: 100 gives 50 rows covering levels 1 to 100,
        // while 101 also gives 50 rows.
        int rowCount = maxLevelCount / 2;

        for (int i = 0; i < rowCount; i++)
        {
            GameObject objRow = Instantiate(prefabRowObj, transParentGrid);
            // Row i holds levels 2i+1 and 2i+2, so row 0 is named "1-2" and row 49 "99-100".
            int left = i * 2 + 1;
            int right = i * 2 + 2;
            objRow.name = $"{left}-{right}";

            Transform trans0 = objRow.transform.GetChild(0);
            // The row prefab's first two children must carry UIPanelLevelSelectGridItem. level is
            // set before the row is activated, so each item's OnEnable can show it.
            trans0.GetComponent<UIPanelLevelSelectGridItem>().level = left;
            listAllGrid.Add(trans0.gameObject);

            Transform trans1 = objRow.transform.GetChild(1);
            trans1.GetComponent<UIPanelLevelSelectGridItem>().level = right;
            listAllGrid.Add(trans1.gameObject);

            objRow.SetActive(true);
        }
    }

    public void ClickClose()
    {
        Close();
    }

    public void ClickStateExtra()
    {
        UIHintMessage.Show("敬请期待", 1.0f);
    }

    /// <summary>
    /// Empty or non-numeric input does nothing; the level number is not range-checked here.
    /// </summary>
    public void ClickSkipToLevel()
    {
        int level;
        if (!int.TryParse(inputFieldLevelSkip.text, out level))
        {
            return;
        }
        UIPanelGame uiPanelGame = UIManager.OpenUI("PanelGame").GetComponent<UIPanelGame>();
        uiPanelGame.StartLevel(level);
    }
}
