/*
 * Shows the hero image and title for the player's current level grade, refreshing at Start and on
 * each LEVEL_CHANGED event.
 */
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;

public class LevelHeroComponent : MonoBehaviour
{
    public Image imageHero;
    public Text textTitle;

    // Start is called before the first frame update
    void Start()
    {
        RefreshUI();
        MessageDispatcher.AddListener(Events.LEVEL_CHANGED, OnEventLevelChange);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.LEVEL_CHANGED, OnEventLevelChange);
    }


    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnEventLevelChange(IMessage message)
    {
        RefreshUI();
    }

    private void RefreshUI()
    {
        var currentLevelGrade = DataManager.Instance.GetCurrentLevelGrade();
        string strSpritePath = currentLevelGrade.GetSpriteLevelPath();
        Texture2D texture2D = Resources.Load(strSpritePath) as Texture2D;
        if (texture2D == null)
        {
            // If the grade's own sprite path loads nothing, the default path is tried;
            // Sprite.Create below needs a non-null texture.
            texture2D = Resources.Load(currentLevelGrade.GetSpriteLevelPathDefault()) as Texture2D;
        }

        // The sprite covers the whole texture with its pivot at the centre.
        Sprite fromSprite = Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));

        imageHero.sprite = fromSprite;
        // Setting overrideSprite as well makes the new sprite show over any override already on
        // the Image.
        imageHero.overrideSprite = fromSprite;

        // For grade 3 with name X this reads "Lv.3 X".
        textTitle.text = string.Format("Lv.{0} {1}", currentLevelGrade.Grade, currentLevelGrade.Name);
    }

    public void ClickPanelLevelInfo()
    {
        UIManager.OpenUI("PanelGrade");
    }
}
