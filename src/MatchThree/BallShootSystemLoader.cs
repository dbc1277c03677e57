/*
 * Loader subclass whose constructor and Load add nothing. Load runs the base registration of view
 * model managers, controllers and the shared game root.
 */
using uFrame.MVVM.Models;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using MatchThree;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.Commands;
using uFrame.MVVM.Events;
using uFrame.IOC;

namespace MatchThree
{
    public class BallShootSystemLoader : BallShootSystemLoaderBase
    {
        public BallShootSystemLoader()
        {
        }
        public override void Load()
        {
            base.Load();
        }
    }
}
