namespace MatchThree
{
    using System;
    using MatchThree;
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.Serialization;
    
    /// <summary>
    /// Serializable so saved progress can be stored; renaming a field may stop saved values from
    /// loading into it. Abstract, so only a subclass is ever created. Time is the one float field;
    /// the others are whole-number counts and ids.
    /// </summary>
    [Serializable]
    public abstract class GameSaveStatsBase {
        
        /// <summary>
        /// The group ID (level range) that the level belongs to
        /// </summary>
        public int GroupId;
        
        /// <summary>
        /// The category ID (level category) that the level belongs to
        /// </summary>
        public int CategoryId;
        
        /// <summary>
        /// The level ID 
        /// </summary>
        public int LevelId;
        
        /// <summary>
        /// The moves that have been made
        /// </summary>
        public int MoveCount;
        
        /// <summary>
        /// The number of coins available
        /// </summary>
        public int nCoin;
        
        /// <summary>
        /// The number of hints available
        /// </summary>
        public int nHint;
        
        /// <summary>
        /// The score
        /// </summary>
        public int Score;
        
        /// <summary>
        /// The amount of time that has passed
        /// </summary>
        public float Time;
    }
}
