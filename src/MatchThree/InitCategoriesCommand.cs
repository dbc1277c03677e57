/*
 * An empty uFrame view-model command type that carries nothing beyond what ViewModelCommand
 * provides.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;

namespace MatchThree
{
    public class InitCategoriesCommand : ViewModelCommand
    {
              
    }
}
