namespace MatchThree
{
    /// <summary>
    /// Generated scene base for MainMenuScene: it boots the kernel scene "KernelScene" and exposes its
    /// settings typed as MainMenuSceneSettings.
    /// </summary>
    public class MainMenuSceneBase : uFrame.Kernel.Scene
    {
        public override string DefaultKernelScene
        {
            get
            {
                return "KernelScene";
            }
        }

        public new virtual MainMenuSceneSettings Settings
        {
            get
            {
                return base.Settings as MainMenuSceneSettings;
            }
            set
            {
                base.Settings = value;
            }
        }
    }
}
