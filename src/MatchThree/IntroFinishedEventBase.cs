namespace MatchThree
{
    /// <summary>
    /// Base class for all message IntroFinishedEvent events.  This class cannot be modified as
    /// it will be overwritten if the generator is run again.  For customization you can modify
    /// the custom override class.
    /// </summary>
    public class IntroFinishedEventBase
    {
    }
}
