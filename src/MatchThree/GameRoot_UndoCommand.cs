/*
 * Declares an empty view-model command that carries no data of its own.
 */
namespace MatchThree
{
    using uFrame.Kernel;
    using uFrame.MVVM;
    using UnityEngine;

    public class GameRoot_UndoCommand : ViewModelCommand
    {
		
    }

}
