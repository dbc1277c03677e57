namespace MatchThree
{
    /// <summary>
    /// One page of level slots; adds nothing over the generated base.
    /// </summary>
    public class PageView : PageViewBase
    {
    }
}
