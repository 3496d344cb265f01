/*
 * Offers energy for watching a reward video, showing the amount from SettingsData, and keeps a
 * banner ad up while the panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelShop : MonoBehaviour
{
    public Text textAmount;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    private void OnEnable()
    {
        if (textAmount != null)
        {
            textAmount.text = "+ " + SettingsData.GetDefaultCountHint();
        }

        ADManager.ShowBanner();
    }

    private void OnDisable()
    {
        ADManager.HideBanner();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ClickClose()
    {
        this.gameObject.SetActive(false);
    }

    public void ClickWatchVideo()
    {
        // The reward callback ignores its arguments; it closes the panel and then adds the same
        // amount shown in textAmount.
        ADManager.ShowRewardVideo("", 0, "", (i, s) =>
        {
            ClickClose();
            UserData.AddEnergy(SettingsData.GetDefaultCountHint());
        });
    }
}
