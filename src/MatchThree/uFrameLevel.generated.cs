/*
 * Holds plain data for level selection and screen updates: a level record with group, category and
 * level numbers, a descriptor and an award flag; a command carrying a category group; and two
 * screen events carrying a star count and a progress string. Each property only reads or writes
 * its backing field, with no checks, so callers fill in values before passing an object on.
 */
using System;
using UnityEngine;

namespace MatchThree
{
    public class LevelManagerSystemLoader : LevelManagerSystemLoaderBase
    {
        /// <summary>
        /// Only forwards to the base Load, so any setup added after this call runs once the base
        /// has finished.
        /// </summary>
        public override void Load()
        {
            base.Load();
        }
    }
    
    
    public class uFrameLevel : uFrameLevelBase
    {
        public uFrameLevel()
        {
        }
    }

    public class StartLevelCommand : StartLevelCommandBase
    {
    }

    public class PlayExternalCategoryCommnad : PlayExternalCategoryCommnadBase
    {
    }

    public class LevelScreenOnEvent : LevelScreenOnEventBase
    {
    }

    public class CategoryScreenOnEvent : CategoryScreenOnEventBase
    {
    }

    /// <summary>
    /// A new instance has all three ids at 0, Descriptor null and Award false until set, so an id
    /// of 0 cannot be told apart from an unset one.
    /// </summary>
    public class uFrameLevelBase
    {
        private int _GroupId;

        private int _CategoryId;

        private int _LevelId;

        private LevelBase _Descriptor;

        private bool _Award;

        public int GroupId
        {
            get
            {
                return _GroupId;
            }
            set
            {
                _GroupId = value;
            }
        }

        public int CategoryId
        {
            get
            {
                return _CategoryId;
            }
            set
            {
                _CategoryId = value;
            }
        }

        public int LevelId
        {
            get
            {
                return _LevelId;
            }
            set
            {
                _LevelId = value;
            }
        }

        public LevelBase Descriptor
        {
            get
            {
                return _Descriptor;
            }
            set
            {
                _Descriptor = value;
            }
        }

        public bool Award
        {
            get
            {
                return _Award;
            }
            set
            {
                _Award = value;
            }
        }
    }

    public class PlayExternalCategoryCommnadBase
    {
        private CategoryGroup _CategoryGroup;

        public CategoryGroup CategoryGroup
        {
            get
            {
                return _CategoryGroup;
            }
            set
            {
                _CategoryGroup = value;
            }
        }
        }

    public class CategoryScreenOnEventBase
    {
        /// <summary>
        /// Any int is accepted, including negative values, since the setter does not check the
        /// count.
        /// </summary>
        private int _nStars;

        public int nStars
        {
            get
            {
                return _nStars;
            }
            set
            {
                _nStars = value;
            }
        }
        }

    public class LevelScreenOnEventBase
    {
        /// <summary>
        /// Starts as null and takes any string, so code that reads it should handle null.
        /// </summary>
        private string _Progress;

        public string Progress
        {
            get
            {
                return _Progress;
            }
            set
            {
                _Progress = value;
            }
        }
        }
}
