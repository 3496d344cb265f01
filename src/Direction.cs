/// <summary>
/// Five directions; None is 0, so a default-initialised value means no direction.
/// </summary>
public enum Direction
{
    None,
    Up,
    Down,
    Left,
    Rigth
}
