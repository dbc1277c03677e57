/*
 * Concrete category progress record; it adds nothing to the base's stored fields.
 */
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using uFrame.IOC;

namespace MatchThree
{
    public class CategoryInfo : CategoryInfoBase
    {
        public CategoryInfo()
        {
        }
    }
}
