namespace MatchThree {
    public enum BackgroundBoardType
    {
        Square = 0,
        HorizonalHexa = 1,
        VerticalHexa = 2,
        Triangle = 3,
        Mask = 4,
    }

    /// <summary>
    /// None is 0, so a default ball carries no special; Normal names the same plain ball.
    /// </summary>
    public enum BallSpecial
    {
        None = 0, Timer = 1, Bomb = 2, Rainbow = 3, Normal = None
    }
}
