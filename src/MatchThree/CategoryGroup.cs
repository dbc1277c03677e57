/*
 * A Unity component holding a named, ordered category list that EndlessLevelSystem reads by list
 * position.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using uFrame.Kernel;
using uFrame.Logging;
using uFrame.MVVM;
using UnityEngine;

namespace MatchThree
{
    public class CategoryGroup : MonoBehaviour
    {
        public List<CategoryBase> Categories = new List<CategoryBase>();
        public bool IsEndless;
        public string Name;
    }
}
