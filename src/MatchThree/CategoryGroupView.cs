namespace MatchThree
{
    /// <summary>
    /// A named group of categories; adds nothing over the generated base.
    /// </summary>
    public class CategoryGroupView : CategoryGroupViewBase
    {
    }
}
