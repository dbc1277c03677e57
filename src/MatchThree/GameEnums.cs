/*
 * Declares the enumerations the game shares for slot states, play and star modes, paging,
 * navigation, results, limits, sounds, sub-screens and text or image-fill updates.
 */
namespace MatchThree
{
    public enum LevelSlotState
    {
        /// <summary>
        /// LevelSlotView shows one child object per value and makes the slot's button
        /// non-interactable only for Locked.
        /// </summary>
        Locked = 0, Unlocked = 1, Passed = 2, Indicated = 3
    }

    public enum CategoryPlayMode
    {
        Normal = 0
    }

    public enum LevelDirection
    {
        Current = 0, Next = 1, Previous = 2, Replay = 3
    }

    /// <summary>
    /// ThreeStar awards up to three stars a level; OneStar one per level.
    /// </summary>
    public enum StarMode
    {
        ThreeStar = 0, OneStar = 1
    }

    public enum PageEnum
    {
        CategorySelect = 0, LevelSelect = 1
    }

    public enum GameState
    {
        Play = 0, Pause = 1
    }

    public enum GamePlayMode
    {
        Normal = 0, Level = 1, Endless = 2
    }

    public enum GameResult
    {
        Win = 0, Lose = 1
    }

    public enum LimitType
    {
        Move = 0, Time = 1
    }

    public enum SoundEnum
    {
        /// <summary>
        /// Values are implicit and numbered from 0 in listed order, so inserting a name shifts
        /// every later number, and any stored number would then name a different sound.
        /// </summary>
        BoardFinish, BoardLose, BoardStart, Bomb, ComboX1, ComboX2, ComboX3, ComboX4, ComboX5, CreateSpecial,
        GameClear, GameLose, ItemBurst, ItemHit, ItemMove, ItemSelect, PopupHide, PopupShow, Rainbow
    }

    public enum SubScreenState
    {
        /// <summary>
        /// Also implicitly numbered, so reordering these names changes their integer values too.
        /// </summary>
        Back, Home, Category, Level, Play, Setting, Instruction, LeaderBoard
    }

    public enum TextChangeAction
    {
        Set, Add, TweenTo, DoTweenTo
    }

    public enum TweenImageFillAction
    {
        Set, Add, TweenTo, DoTweenTo
    }

    public enum UpdateFrom
    {
        Event, PlayerPrefs, ViewProperty
    }
}
