/*
 * Declares the level manager service's state on top of the base event wiring: the injected
 * level-select view model, a standard and an endless level system with their category group lists,
 * a player data store, and observable properties for the current level system, current category
 * and star total. Each plain property reads and writes the Value of its P<> wrapper, so every
 * change goes through that wrapper.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using uFrame.ECS;
using Invert.StateMachine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.IOC;
using UniRx;
using UniRx.Diagnostics;
#pragma warning disable 169

namespace MatchThree {
    public class LevelManagerServiceDeclarace : LevelManagerServiceBase {
        /// <summary>
        /// Filled by the IOC container from the instance registered as LevelSelectRoot, not by this
        /// class.
        /// </summary>
        [Inject("LevelSelectRoot")] public LevelSelectRootViewModel LevelSelectRoot;
        public StandardLevelSystem StandardLevelSystem;
        public EndlessLevelSystem EndlessLevelSystem;
        public List<CategoryGroup> StandardCategoryGroups;
        public List<CategoryGroup> EndlessCategoryGroups;
        /// <summary>
        /// Created with the service, but its LevelData list stays null until LoadData is called.
        /// </summary>
        public PlayerDataManager PlayerDataManager = new PlayerDataManager();
        public P<LevelSystemBase> CurrentLevelSystemProperty = new P<LevelSystemBase>();
        public LevelSystemBase CurrentLevelSystem { get { return CurrentLevelSystemProperty.Value; } set { CurrentLevelSystemProperty.Value = value; } }
        public P<CategoryViewModel> CurrentCategoryProperty = new P<CategoryViewModel>();
        public CategoryViewModel CurrentCategory { get { return CurrentCategoryProperty.Value; } set { CurrentCategoryProperty.Value = value; } }
        public P<int> TotalStarProperty = new P<int>();
        public int TotalStar { get { return TotalStarProperty.Value; } set { TotalStarProperty.Value = value; } }
        public string CurrentCategoryName 
        { 
            get { return "Not Implement yet"; }
        }
    }
}
