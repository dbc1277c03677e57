namespace MatchThree
{
    /// <summary>
    /// View for the CategorySelect sub-screen; all of its behaviour comes from CategorySelectScreenViewBase.
    /// </summary>
    public class CategorySelectScreenView : CategorySelectScreenViewBase
    {
    }
}
