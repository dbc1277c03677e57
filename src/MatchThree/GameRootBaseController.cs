/*
 * Session logic for the root view model. It handles board win and lose events and game-end events,
 * mirrors the game state onto the board, and routes each added skill's use command to the root. It
 * also keeps skill flags in step with the current skill and the coins. GameRoot_Start resets the
 * session and arms a time or move limit watcher that publishes a losing GameEndEvent. Watchers
 * live in _myDisposables, which start, win, lose and game end all clear. Bindings made in
 * InitializeGameRootBase are not stored there, so they outlast a session.
 */
using System;
using UniRx;
using UnityEngine;
using System.Linq;
using System.Collections.Specialized;

namespace MatchThree {
    public class GameRootBaseController : GameRootBaseControllerBase
    {
        /// <summary>
        /// Holds only the limit watchers from GameRoot_Start; clearing it stops the clock or move
        /// check and leaves the per-view-model bindings in place.
        /// </summary>
        protected CompositeDisposable _myDisposables = new CompositeDisposable();

        public override void InitializeGameRootBase(GameRootBaseViewModel viewModel)
        {
            base.InitializeGameRootBase(viewModel);

            this.OnEvent<GameEndEvent>()
                .Subscribe(data => {
                    OnGameEndEvent(viewModel, data);
                });

            // Only win and lose commands sent by this root's own Board get through, so other
            // boards publishing the same command type are ignored.
            this.OnEvent<GB_WinCommand>()
                .Where(data => data.Sender == viewModel.Board)
                .Subscribe(OnGB_WinEvent);

            this.OnEvent<GB_LoseCommand>()
                .Where(data => data.Sender == viewModel.Board)
                .Subscribe(OnGB_LoseEvent);

            // Keeps Board.IsPlaying true exactly while State is Play; state changes are skipped
            // while Board is null.
            viewModel.StateProperty
                .Where(state => viewModel.Board != null)
                .Subscribe(state => {
                    viewModel.Board.IsPlaying = state == GameState.Play;
                });

            // Reacts only to Add changes and reads just the first new item.
            viewModel.Skills.Where(c => c.Action == System.Collections.ObjectModel.NotifyCollectionChangedAction.Add)
                .Select(c => c.NewItems[0] as SkillBaseViewModel)
                .Subscribe(skill => {
                    // A duplicate Id is only logged; the skill is still wired below.
                    if (viewModel.Skills.Count(x => x.Id == skill.Id) != 1)
                    {
                        Debug.LogError("Id of skill must be unique");
                    }
                    // Routes the skill's own use command to the root's UseSkill command, passing
                    // the skill that sent it.
                    skill.GameRoot_SkillUse.Subscribe(data => {
                        viewModel.ExecuteGameRoot_UseSkill(data.Sender as SkillBaseViewModel);
                    });
                });
            
            // Marks only the skill equal to CurrentSkill as in use; a null current skill clears
            // every flag.
            viewModel.CurrentSkillProperty.Subscribe(skill => {
                foreach (var item in viewModel.Skills)
                {
                    item.IsUsing = item == skill;
                }
            });
            // A skill is usable when coins cover its price, e.g. 50 coins makes a price of 50
            // usable and 60 not. Flags are recomputed only when Coin changes.
            viewModel.CoinProperty.Subscribe(coin => {
                foreach (var item in viewModel.Skills)
                {
                    item.Usable = coin >= item.Price;
                }
            });
            
        }

        public virtual void OnGB_WinEvent(GB_WinCommand data)
        {
            _myDisposables.Clear();
        }

        public virtual void OnGB_LoseEvent(GB_LoseCommand data)
        {
            _myDisposables.Clear();
        }
        public virtual void OnGameEndEvent(GameRootBaseViewModel viewModel, GameEndEvent data)
        {
            _myDisposables.Clear();
        }

        public override void GameRoot_Start(GameRootBaseViewModel viewModel, GameSaveBase gameSave)
        {
            base.GameRoot_Start(viewModel, gameSave);
            // Drops the watchers from any earlier session before a new one is armed, so two limit
            // checks do not run at once.
            _myDisposables.Clear();
            viewModel.State = GameState.Play;
            viewModel.TimeCount = 0;
            viewModel.CurrentSkill = null;
            if (viewModel.LimitType == LimitType.Time)
            {
                if (viewModel.nLimit > 0)
                {
                    // Time limit: TimeCount grows by frame time only while State is Play, so
                    // pausing stops the clock. With nLimit 60, the frame that takes TimeCount to
                    // 60 or more publishes a losing GameEndEvent, and the watcher stays in
                    // _myDisposables until it is cleared.
                    Observable
                        .EveryUpdate()
                        .Where(t => viewModel.State == GameState.Play)
                        .Subscribe(_ => {
                            viewModel.TimeCount += Time.deltaTime;
                            if (viewModel.TimeCount >= viewModel.nLimit)
                            {
                                Publish(new GameEndEvent { Win = false });
                            }
                        })
                        .AddTo(_myDisposables);
                }
                else
                {
                    Debug.LogError("Error  nLimit of Time <= 0");
                }
            }
            else if (viewModel.LimitType == LimitType.Move)
            {
                if (viewModel.nLimit > 0)
                {
                    // Move limit: with nLimit 20, a MoveCount of 20 or more publishes a losing
                    // GameEndEvent.
                    viewModel.MoveCountProperty.Subscribe(nMove => {
                        if (nMove >= viewModel.nLimit)
                        {
                            Publish(new GameEndEvent { Win = false });
                        }
                    }).AddTo(_myDisposables);
                }
                else
                {
                    Debug.LogError("Error  nLimit of Moves <= 0");
                }
            }
        }

        public override void GameRoot_Replay(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Replay(viewModel);
        }

        public override void GameRoot_Clear(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Clear(viewModel);
        }

        public override void GameRoot_Hint(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Hint(viewModel);
        }

        public override void GameRoot_Pause(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Pause(viewModel);
            // While OnPauseBusy is set, the request is dropped with a log and State stays as it
            // was; Resume follows the same rule.
            if (viewModel.OnPauseBusy == false)
            {
                viewModel.State = GameState.Pause;
            }
            else
            {
                Debug.Log("Busy");
            }
        }

        public override void GameRoot_Resume(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Resume(viewModel);
            if (viewModel.OnPauseBusy == false)
            {
                viewModel.State = GameState.Play;
            }
            else
            {
                Debug.Log("Busy");
            }
        }

        public override void GR_PlayACateGroup(GameRootBaseViewModel viewModel, CategoryGroup arg)
        {
            base.GR_PlayACateGroup(viewModel, arg);

            // An empty group, a null category or a category with no levels ends the request with a
            // log, and nothing is published.
            if (arg.Categories.Count < 1)
            {
                Debug.Log("Group must have more than one category");
                return;
            }

            foreach (var item in arg.Categories)
            {
                if (item == null)
                {
                    Debug.Log("category cannot be null");
                    return;
                }

                if (item.Levels.Count == 0)
                {
                    Debug.Log("category must have more than one level");
                    return;
                }
            }

            // A valid group is handed on as a published command for other listeners to start.
            Publish(new PlayExternalCategoryCommnad {
                CategoryGroup = arg
            });
        }

        public override void GameRoot_ClearData(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_ClearData(viewModel);
        }

        public override void GameRoot_PlayNext(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_PlayNext(viewModel);
            // Level switching is left to the LevelManagerService singleton.
            LevelManagerService.Instance.PlayLevel(LevelDirection.Next);
        }

        public override void GameRoot_PlayPrevious(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_PlayPrevious(viewModel);
        }

        public override void GameRoot_PlayEndless(GameRootBaseViewModel viewModel, int categoryId)
        {
            base.GameRoot_PlayEndless(viewModel, categoryId);
        }

        public override void GameRoot_ContinueSave(GameRootBaseViewModel viewModel, bool arg)
        {
            base.GameRoot_ContinueSave(viewModel, arg);
        }

        public override void GameRoot_UseSkill(GameRootBaseViewModel viewModel, SkillBaseViewModel skill)
        {
            base.GameRoot_UseSkill(viewModel, skill);

        }

        public override void GameRoot_Scoring(GameRootBaseViewModel viewModel, int arg)
        {
            base.GameRoot_Scoring(viewModel, arg);

            // The same points go to both totals, e.g. Score 120 and TotalScore 900 with arg 30
            // become 150 and 930. Tween events keyed TotalScore and Progress then carry the new
            // values to listeners.
            viewModel.Score += arg;
            viewModel.TotalScore += arg;

            Publish(new TweenValueTextUpdate {
                Action = TextChangeAction.TweenTo,
                Key = "TotalScore",
                Value = viewModel.TotalScore
            });
            Publish(new TweenImageFillUpdate {
                Action = TweenImageFillAction.TweenTo,
                Key = "Progress",
                Value = viewModel.Score
            });
        }
    }
}
