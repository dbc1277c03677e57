/*
 * LevelSelectCommand and CategorySelectCommand are both empty ViewModelCommand subclasses that add
 * no fields or behavior of their own.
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
    public class LevelSelectCommand : ViewModelCommand
    {
              
    }
    
    public class CategorySelectCommand : ViewModelCommand
    {
              
    }
}
