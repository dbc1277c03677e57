using UniRx;
using uFrame.Kernel;

namespace MatchThree
{
    /// <summary>
    /// Base of the social service: each published UltilitiesShareRequest goes to the overridable
    /// handler. The subscription is made in Setup, so requests published before setup are not
    /// handled.
    /// </summary>
    public class MySocialServiceBase : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
            this.OnEvent<UltilitiesShareRequest>().Subscribe(UltilitiesShareRequestHandler);
        }

        public virtual void UltilitiesShareRequestHandler(UltilitiesShareRequest data)
        {
        }
    }
}
