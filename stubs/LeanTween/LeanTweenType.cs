// Stand-in for LeanTween's LeanTweenType (third-party Unity tweening library): the eases the project uses.
public enum LeanTweenType
{
    linear,
    easeOutBack
}
