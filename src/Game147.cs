using UnityEngine;

/// <summary>
/// Inherits Game148's behaviour, but its empty Start and OnDestroy hide the base ones, so the hint
/// panel is never hidden at start nor the hint listener added.
/// </summary>
public class Game147 : Game148 {
    // Start is called before the first frame update
    void Start() {
    }


    private void OnDestroy() {
    }
}
