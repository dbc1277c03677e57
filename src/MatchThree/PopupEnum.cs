/*
 * Lists popup identifiers with explicit values 0 through 14, so reordering members keeps each
 * number fixed.
 */
namespace MatchThree {
    public enum PopupEnum
    {
        /// <summary>
        /// None is 0, the default, so an unset PopupEnum field equals None.
        /// </summary>
        None = 0,
        HowToPlay = 1,
        About = 2,
        ConfirmPlay = 3,
        Pause = 4,
        Win = 5,
        GameOver = 6,
        RateUs = 7,
        Setting = 8,
        CategoryUnlock = 9,
        Stats = 10,
        Status = 11,
        ChooseGameSetting = 12,
        OfferExtraLife = 13,
        VideoAds = 14
    }
}
