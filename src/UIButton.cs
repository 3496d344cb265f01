using UnityEngine.UI;

/// <summary>
/// The project's button; levels use it as a plain Button.
/// </summary>
public class UIButton : Button
{
}
