/*
 * Game progress record whose rank UserData.SetCurrentLevel sets to the current level.
 */
using UnityEngine;

public class GameInfoEntity
{
    public int rank = 1;
}
