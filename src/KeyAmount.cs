/*
 * Keeps the key count text in step with UserData energy. It refreshes straight away on enable and
 * on energy-reduce events. On energy-add events it first flies a copy of the key icon from the
 * world origin to the icon, and updates the text when the flight ends.
 */
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;

public class KeyAmount : MonoBehaviour
{
    public Text textKeyAmount;
    public GameObject objImageKey;
    void Start()
    {
        MessageDispatcher.AddListener(Events.ENERGY_CHANGED_ADD, OnEnergyChangedAdd);
        MessageDispatcher.AddListener(Events.ENERGY_CHANGED_REDUCE, OnEnergyChangedReduce);
    }

    private void OnEnable()
    {
        textKeyAmount.text = UserData.GetEnergy().ToString();
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.ENERGY_CHANGED_ADD, OnEnergyChangedAdd);
        MessageDispatcher.RemoveListener(Events.ENERGY_CHANGED_REDUCE, OnEnergyChangedReduce);
    }

    void Update()
    {
    }

    public void OnEnergyChangedAdd(IMessage message)
    {
        GameObject objNew = Instantiate(objImageKey, Vector3.zero, Quaternion.identity, this.transform);
        objNew.transform.position = Vector3.zero;
        LeanTween.move(objNew, objImageKey.transform.position, 0.5f).setOnComplete(() => {
            // The clone is destroyed and the text refreshed only after the 0.5-second move
            // completes.
            Destroy(objNew);
            textKeyAmount.text = UserData.GetEnergy().ToString();
        });
    }
    public void OnEnergyChangedReduce(IMessage message)
    {
        textKeyAmount.text = UserData.GetEnergy().ToString();
    }
}
