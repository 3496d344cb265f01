/// <summary>
/// An enum of three states: UNSURE, ERROR and OK, in that order.
/// </summary>
public enum WordCheckState
{
    UNSURE,
    ERROR,
    OK
}
