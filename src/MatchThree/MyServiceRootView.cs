using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Root of the service panels (sound and music toggles). The view asks for injection in Awake,
    /// so the audio service is set before its components bind.
    /// </summary>
    public class MyServiceRootView : MyServiceRootViewBase
    {
        [Inject]
        public MyAudioControllerService MyAudioControllerService { get; set; }

        void Awake()
        {
            this.InjectView = true;
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
