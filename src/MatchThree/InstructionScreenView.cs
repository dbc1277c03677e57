namespace MatchThree
{
    /// <summary>
    /// View for the Instruction sub-screen; all of its behaviour comes from InstructionScreenViewBase.
    /// </summary>
    public class InstructionScreenView : InstructionScreenViewBase
    {
    }
}
