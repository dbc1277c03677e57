namespace MatchThree
{
    /// <summary>
    /// The on/off icons of a toggle (uFrameToggle) under the name the sound and music toggle
    /// components look up.
    /// </summary>
    public class uToggle : uFrameToggle
    {
        public void ValueChanged(bool value)
        {
            valueChanged(value);
        }
    }
}
