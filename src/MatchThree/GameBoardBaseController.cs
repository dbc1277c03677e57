using System.Linq;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;
using UnityEngine;
using MatchThree;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using UnityEngine.UI;
using MatchThree;

namespace MatchThree
{
	/// <summary>
	/// Inherit from this class to handle the commands from GameBoardBase
	/// </summary>
	public class GameBoardBaseController : GameBoardBaseControllerBase
	{
		/// <summary>
		/// This is called once when the controller, view and view model are all initialized for this controller for the first time.
		/// </summary>
		/// <param name="viewModel">The viewModel instance of the GameBoardBase </param>
		public override void InitializeGameBoardBase(GameBoardBaseViewModel viewModel)
		{
		    // Keep this base call first, since the base initialization runs before any custom
		    // setup added here.
		    base.InitializeGameBoardBase(viewModel);
		}

        /// <summary>
        /// Called by the view model to execute the GB_Clear command
        /// </summary>
        /// <param name="viewModel">The viewModel instance of the GameBoardBase executing this command </param>
        public override void GB_Clear(GameBoardBaseViewModel viewModel)
        {
        	// Only forwards to the base logic; code added here runs around the shared clear
        	// behaviour rather than replacing it, as long as this call stays.
        	base.GB_Clear(viewModel);
        }
        
        /// <summary>
        /// Called by the view model to execute the GB_DoHint command
        /// </summary>
        /// <param name="viewModel">The viewModel instance of the GameBoardBase executing this command </param>
        public override void GB_DoHint(GameBoardBaseViewModel viewModel)
        {
        	// Forwards the hint to the base logic; removing this call would leave the command
        	// doing nothing when executed.
        	base.GB_DoHint(viewModel);
        }
        
        /// <summary>
        /// Called by the view model to execute the GB_Win command
        /// </summary>
        /// <param name="viewModel">The viewModel instance of the GameBoardBase executing this command </param>
        public override void GB_Win(GameBoardBaseViewModel viewModel)
        {
        	// Forwards the win to the base logic; any extra win handling should keep this call so
        	// shared behaviour still runs.
        	base.GB_Win(viewModel);
        }
        
        /// <summary>
        /// Called by the view model to execute the GB_Lose command
        /// </summary>
        /// <param name="viewModel">The viewModel instance of the GameBoardBase executing this command </param>
        public override void GB_Lose(GameBoardBaseViewModel viewModel)
        {
        	// Forwards the loss to the base logic; dropping this call would skip the shared lose
        	// handling entirely.
        	base.GB_Lose(viewModel);
        }
        
    }
}
