namespace MatchThree {
    // comparison operator enum
    public enum MyEnumCondition
    {
        /// <summary>
        /// Greater is 0, so a condition field left unset defaults to a strict &gt; comparison.
        /// </summary>
        Greater = 0,        // the numbers should be: this > other
        GreaterOrEqual = 1, // the numbers should be: this >= other
        Equal = 2,          // the numbers should be: this == other
        LessOrEqual = 3,    // the numbers should be: this <= other
        Less = 4,           // the numbers should be: this < other
        True = 5,
        False = 6,
        NotNull = 7,        // any Instance should be not null
        Null = 8,           // any Instance should be null
        Match = 9
    }
}
