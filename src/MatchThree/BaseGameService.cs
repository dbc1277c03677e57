using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace MatchThree
{
    /// <summary>
    /// Base of a game's service. Setup routes the level start, the game end, the endless and
    /// continue commands and the custom escape to overridable handlers. The game service sets
    /// BaseGameRoot to its game root before Start runs.
    /// </summary>
    public class BaseGameService : SystemServiceMonoBehavior
    {
        /// <summary>
        /// Subscriptions that live only while a game is played. They are cleared when a game is
        /// lost or ends.
        /// </summary>
        public static CompositeDisposable GamePlayDisposables = new CompositeDisposable();

        public GameRootBaseViewModel BaseGameRoot;

        [Inject]
        public LevelManagerService LevelManagerService;

        /// <summary>
        /// The saves an endless game starts from, one for each difficulty (category and level of
        /// its first level).
        /// </summary>
        public List<GameSaveBase> EndlessStartLevels = new List<GameSaveBase>();

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<StartLevelCommand>().Subscribe(StartLevelCommandHandler);
            this.OnEvent<GameEndEvent>().Subscribe(GameEndEventHandler);
            this.OnEvent<GameRoot_PlayEndlessCommand>().Subscribe(OnPlayEndlessCommand);
            this.OnEvent<GameRoot_ContinueSaveCommand>().Subscribe(OnContinueSaveCommand);
            this.OnEvent<CustomEscapeEvent>().Subscribe(OnCustomEscapeEvent);
        }

        protected override IEnumerator Start()
        {
            return base.Start();
        }

        public virtual void OnCustomEscapeEvent(CustomEscapeEvent data)
        {
        }

        /// <summary>
        /// Sets the play mode from the level system that started the level. A level started from
        /// the level-select (or any other non-menu) screen is played on the play screen; a level
        /// started under the main menu stays behind it until the menu's Play button asks for the
        /// play screen.
        /// </summary>
        protected virtual void StartLevelCommandHandler(StartLevelCommand data)
        {
            if (BaseGameRoot != null && LevelManagerService != null && LevelManagerService.CurrentLevelSystem != null)
            {
                BaseGameRoot.PlayMode = LevelManagerService.CurrentLevelSystem == LevelManagerService.EndlessLevelSystem
                    ? GamePlayMode.Endless
                    : GamePlayMode.Level;
            }
            var menu = MainMenuService.Instance;
            if (menu != null && menu.MainMenuRoot != null
                && menu.MainMenuRoot.CurrentScreenType != typeof(PlayScreenViewModel)
                && menu.MainMenuRoot.CurrentScreenType != typeof(MenuScreenViewModel)
                && menu.nextScreenType != typeof(PlayScreenViewModel))
            {
                Publish(new RequestMainMenuScreenCommand { ScreenType = typeof(PlayScreenViewModel) });
            }
        }

        /// <summary>
        /// Records a won level of the level-select game: its stars (StarsFor) and move count go
        /// to LevelManagerService.SaveLevelData, which also unlocks the next level.
        /// </summary>
        protected virtual void GameEndEventHandler(GameEndEvent data)
        {
            if (!data.Win || BaseGameRoot == null || LevelManagerService == null) return;
            var levelSystem = LevelManagerService.CurrentLevelSystem;
            if (levelSystem == null || levelSystem != LevelManagerService.StandardLevelSystem
                || levelSystem.CurrentLevel == null || LevelManagerService.CurrentCategory == null) return;
            var level = levelSystem.CurrentLevel;
            var nStar = StarsFor(BaseGameRoot.Score, level.Descriptor);
            BaseGameRoot.nStarAcquired = nStar;
            LevelManagerService.SaveLevelData(level.GroupId, level.CategoryId, level.LevelId, nStar,
                BaseGameRoot.MoveCount, level.Descriptor != null ? level.Descriptor.Award : 0);
        }

        /// <summary>
        /// Stars of a won level: one in OneStar mode; in ThreeStar mode one per third of the target
        /// score reached, at least one and at most three. Target 120 and score 90 give 2.
        /// </summary>
        protected virtual int StarsFor(int score, LevelBase level)
        {
            if (LevelManagerService.StarMode != StarMode.ThreeStar) return 1;
            if (level == null || level.TargetScore <= 0) return 3;
            return Mathf.Clamp(Mathf.FloorToInt(3f * score / level.TargetScore), 1, 3);
        }

        /// <summary>
        /// Plays the endless levels of the category in Argument, from its first level.
        /// </summary>
        protected virtual void OnPlayEndlessCommand(GameRoot_PlayEndlessCommand data)
        {
            var endless = LevelManagerService != null ? LevelManagerService.EndlessLevelSystem : null;
            if (endless == null) return;
            endless.CurrentLevelGroups = new HashSet<int> { data.Argument };
            if (endless.SetCurrentLevel(0, data.Argument, 0))
            {
                LevelManagerService.CurrentLevelSystem = endless;
                if (BaseGameRoot != null) BaseGameRoot.PlayMode = GamePlayMode.Endless;
                LevelManagerService.PlayLevel(LevelDirection.Replay);
            }
        }

        protected virtual void OnContinueSaveCommand(GameRoot_ContinueSaveCommand data)
        {
        }
    }
}
