/*
 * Adds no members to ViewModelCommand; GameBoardBaseController's GB_DoHint override likewise only
 * calls its base implementation.
 */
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
		public class GB_DoHintCommand : ViewModelCommand
		{

		}
	
}
