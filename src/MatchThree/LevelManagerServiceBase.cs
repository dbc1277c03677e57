/*
 * Registers a handler for PlayExternalCategoryCommnad events during Setup; the handler does
 * nothing here and is virtual so a subclass can supply the behaviour.
 */
using uFrame.Kernel;
using UniRx;
#pragma warning disable 67
namespace MatchThree {
    public class LevelManagerServiceBase : SystemServiceMonoBehavior {
        public override void Setup() {
            base.Setup();
            this.OnEvent<PlayExternalCategoryCommnad>().Subscribe(PlayExternalCategoryCommnadHandler);
        }
        public virtual void PlayExternalCategoryCommnadHandler(PlayExternalCategoryCommnad data) {
        }
    }
}
