/*
 * Names three value kinds, Int, Float and String, with explicit numbers 0 to 2.
 */
namespace MatchThree {
    public enum PlayerPrefType
    {
        Int = 0,
        Float = 1,
        String = 2
    }
}
