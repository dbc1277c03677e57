using System;

public enum CategoryUnlockCondition
{
    AllUnlocked = 0, PreviousFinished = 1, Stars = 2
}

public enum LevelInCategoryUnlockCondition
{
    AllUnlocked = 0, PreviousFinished = 1
}

[Flags]
public enum PointDirection
{
    NONE = 0, LEFT = 1, RIGHT = 2, TOP = 4, BOTTOM = 8
}

public enum OnAxis
{
    No, Horizon, Vertical
}

public enum DotConnectTileType
{
    Base, Bridge, Lock, Root
}

/// <summary>
/// The scenes a SceneTransitionsButton can load, named as the scenes are.
/// </summary>
public enum ESceneNames
{
    IntroScene, MainMenuScene, ServiceTestScene
}
