namespace MatchThree
{
    /// <summary>
    /// Generated scene base for IntroScene: it boots the kernel scene "KernelScene" and exposes its
    /// settings typed as IntroSceneSettings.
    /// </summary>
    public class IntroSceneBase : uFrame.Kernel.Scene
    {
        public override string DefaultKernelScene
        {
            get
            {
                return "KernelScene";
            }
        }

        public new virtual IntroSceneSettings Settings
        {
            get
            {
                return base.Settings as IntroSceneSettings;
            }
            set
            {
                base.Settings = value;
            }
        }
    }
}
