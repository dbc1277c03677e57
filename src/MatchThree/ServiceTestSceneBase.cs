namespace MatchThree
{
    /// <summary>
    /// Generated scene base for ServiceTestScene: it boots the kernel scene "KernelScene" and exposes its
    /// settings typed as ServiceTestSceneSettings.
    /// </summary>
    public class ServiceTestSceneBase : uFrame.Kernel.Scene
    {
        public override string DefaultKernelScene
        {
            get
            {
                return "KernelScene";
            }
        }

        public new virtual ServiceTestSceneSettings Settings
        {
            get
            {
                return base.Settings as ServiceTestSceneSettings;
            }
            set
            {
                base.Settings = value;
            }
        }
    }
}
