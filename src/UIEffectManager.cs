using UnityEngine;

/// <summary>
/// The empty effect layer; effects convert positions into its local space.
/// </summary>
public class UIEffectManager : MonoBehaviour
{
    public static UIEffectManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public Vector3 TransPositionToEmptyLocalPosition(Transform trans)
    {
        if (trans == null)
        {
            return Vector3.zero;
        }
        return this.transform.InverseTransformPoint(trans.position);
    }
}
