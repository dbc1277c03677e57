/// <summary>
/// Serializable aspect modes at global scope, plus a separate three-state MovingType inside
/// MatchThree.
/// </summary>
[System.Serializable]
public enum SyncAspectMode {
    None, Width, Height, WidthAndHeight
}

namespace MatchThree {
    public enum MovingType {
        Idle, MoveForward, MoveBackward
    }
}
