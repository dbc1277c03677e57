/*
 * Drives level selection for a match-three game: it builds the standard level system, loads the
 * player's saved level records from a SQLite database, and keeps category and level-slot view
 * models in step with those records. Setup must run first, because it wires the event-bus
 * subscriptions that route category selection, level selection, screen requests and changes of the
 * current category into the handlers here. Progress figures are recomputed from
 * PlayerDataManager.LevelData filtered by group and category id, and several lookups index the
 * CategoryGroups and Categories lists directly by those ids. SaveLevelData stores a result and
 * refreshes the affected views before publishing it.
 */
using System;
using System.Collections.Generic;
using UniRx;
using System.Linq;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// The handlers share state through the static Instance, CurrentCategory and
    /// CurrentLevelSystem, and the level-related handlers assume a current category is already set.
    /// </summary>
    public class LevelManagerService : LevelManagerServiceDeclarace
    {
        /// <summary>
        /// Sets how many stars each level is worth in CurrentCategoryInfo: three per level in
        /// ThreeStar mode, one otherwise.
        /// </summary>
        public StarMode StarMode = StarMode.ThreeStar;
        public static LevelManagerService Instance;

        public LevelManagerService()
        {
        }

        void Awake()
        {
            // The most recently awakened instance is the one that other code reaches through
            // Instance.
            Instance = this;
        }
        public override void Setup()
        {
            // The base setup runs first; the standard level system is then built from
            // StandardCategoryGroups and initialised before anything asks it for descriptors.
            base.Setup();
            this.StandardLevelSystem = new StandardLevelSystem(this.StandardCategoryGroups);
            
            this.StandardLevelSystem.Init();
            var connection = SQLiteManagerService.Instance.Connection("MyDB.db");
            // Ensures the PlayerLevelData table exists in MyDB.db; the connection is closed again
            // before the player data is loaded.
            connection.CreateTable<PlayerLevelData>();
            connection.Close();
            this.PlayerDataManager.LoadData();
            // DistinctUntilChanged means that assigning the same category view model again does
            // not rebuild the level slots.
            CurrentCategoryProperty.DistinctUntilChanged().Subscribe(this.OnCurrentCategoryViewModelChanged);
            this.OnEvent<CategorySelectCommand>().Subscribe((data) =>
            {
                // The 'as' cast yields null if the sender is not a category view model.
                this.OnCategorySelect(data.Sender as CategoryViewModel);
            });

            this.OnEvent<LevelSelectCommand>().Subscribe((data) =>
            {
                this.OnLevelSelect(data.Sender as LevelSlotViewModel);
            });
            this.OnEvent<RequestMainMenuScreenCommand>().Subscribe((data) =>
            {
                // For the category screen, totals and unlock flags are recomputed for every
                // category; for the level screen, the published progress string is the star sum
                // over this category's records, a slash, and the category's level count.
                if (data.ScreenType == typeof(CategorySelectScreenViewModel))
                {
                    this.UpdateCategoryProgress();
                }
                else if (data.ScreenType == typeof(LevelSelectScreenViewModel))
                {
                    var levels = this.PlayerDataManager.LevelData.Where(x => x.GroupId == CurrentCategory.GroupId && x.CategoryId == CurrentCategory.Id).ToList();
                    var progress = levels.Where(level => level.nStar>0).Sum(level => level.nStar);
                    // Group and category ids double as list indices here.
                    int Total = this.CurrentLevelSystem.CategoryGroups[CurrentCategory.GroupId].Categories[CurrentCategory.Id].Levels.Count;
                    this.Publish(new LevelScreenOnEvent()
                    {
                        Progress = progress + "/" + Total
                    });
                }
               

            });

        }

        /// <summary>
        /// Returns null when there is no current category. Example in ThreeStar mode: 12 levels
        /// with records of 3, 2 and 0 stars give 2 levels passed, 5 stars acquired and a total of
        /// 36 stars.
        /// </summary>
        public CategoryInfo CurrentCategoryInfo()
        {
            if (this.CurrentCategory == null)
                return null;
            var progress = new CategoryInfo();
            var data = this.PlayerDataManager.LevelData.Where(x => x.GroupId == this.CurrentCategory.GroupId && x.CategoryId == this.CurrentCategory.Id).ToList();
            progress.GroupdId = this.CurrentCategory.GroupId;
            progress.CategoryId = this.CurrentCategory.Id;
            progress.nLevelPassed = data.Count(level => level.nStar > 0);
            progress.TotalLevel = this.CurrentLevelSystem.CategoryGroups[this.CurrentCategory.GroupId].Categories[this.CurrentCategory.Id].Levels.Count;
            progress.nStarAcquired = data.Where(level => level.nStar > 0).Sum(level => level.nStar);
            progress.TotalStar = StarMode == StarMode.ThreeStar ? progress.TotalLevel * 3 : progress.TotalLevel;
            return progress;
        }

        /// <summary>
        /// Runs whenever CurrentCategoryProperty changes to a different view model; it points the
        /// level select root at that view model and rebuilds the slots.
        /// </summary>
        private void OnCurrentCategoryViewModelChanged(CategoryViewModel currentCategoryVM)
        {
            this.LevelSelectRoot.CurrentCategory = currentCategoryVM;
            this.InitLevelSlot();
        }

        /// <summary>
        /// Hides every page and slot, lets UpdateLevelSlot reactivate one slot per level of the
        /// category, then shows only the pages that have an active slot. Example: 25 levels on
        /// pages of 20 slots leave the first two pages visible.
        /// </summary>
        private void InitLevelSlot()
        {
            foreach (var page in this.LevelSelectRoot.Pages)
            {
                page.Active = false;
                foreach (var slot in page.LevelSlots)
                {
                    slot.Active = false;
                }
            }

            var data = this.PlayerDataManager.LevelData.Where(x => x.GroupId == this.CurrentCategory.GroupId && x.CategoryId == this.CurrentCategory.Id).ToList();

            this.CurrentCategory.Progress = data.Where(level => level.nStar>0).Sum(level => level.nStar);

            this.UpdateLevelSlot();

            foreach (var page in this.LevelSelectRoot.Pages)
            {
                page.Active = page.LevelSlots.Count(slot => slot.Active) > 0;
            }
        }

        /// <summary>
        /// For each level index i of the current category's descriptor, fills slot i with its star
        /// count, award and unlock state, then publishes the page the level select screen should
        /// open on. Requires a current category with a descriptor and at least as many slots as
        /// levels.
        /// </summary>
        public void UpdateLevelSlot()
        {

            var data = this.PlayerDataManager.LevelData.Where(x => x.GroupId == this.CurrentCategory.GroupId && x.CategoryId == this.CurrentCategory.Id).ToList();
            var categoryDescriptor = this.StandardLevelSystem.GetCategoryDescirptor(this.CurrentCategory.GroupId, this.CurrentCategory.Id);

            for (var i = 0; i < categoryDescriptor.Levels.Count; i++)
            {
                var levelData = data.Find(level => level.LevelId == i && level.CategoryId == CurrentCategory.Id);

                var levelSlot = this.LevelSelectRoot.GetLevelSlot(i);
                levelSlot.LevelId = i;
                levelSlot.nStar = levelData != null ? levelData.nStar : 0;
                levelSlot.Active = true;
                levelSlot.Award = categoryDescriptor.Levels[i].Award;
                // The unlock state is judged against the current category's own
                // LevelUnlockCondition.
                levelSlot.State = GetSlotState(data, i, CurrentCategory.Descriptor.LevelUnlockCondition);
            }

            // Gives the highest level id with a record, or -1 when there are none. The start page
            // is the one that holds the level after it: with 20 slots per page, a highest id of 19
            // gives page 1, and no records give page 0. The first page's slot count is used for
            // every page.
            var levelFinishedMax = data.Select(x => x.LevelId).DefaultIfEmpty(-1).Max();
            var pageNumber = Mathf.FloorToInt((levelFinishedMax + 1) * 1.0f / this.LevelSelectRoot.Pages[0].LevelSlots.Count);

            this.Publish(new SetStartPageEvent() { PageNumber = pageNumber, Page = PageEnum.LevelSelect });
        }

        /// <summary>
        /// Checks run in this order. A record for the level means Passed, and AllUnlocked means
        /// Unlocked. Under PreviousFinished with records up to level 2, level 3 is Indicated and
        /// levels 4 and up are Locked. A lower level with no record logs the error and ends
        /// Unlocked, and any other condition returns Unlocked directly.
        /// </summary>
        private LevelSlotState GetSlotState(List<PlayerLevelData> data, int levelId, LevelInCategoryUnlockCondition unlockCondition)
        {
            var levelData = data.Find(x => x.LevelId == levelId);
            if (levelData != null)
                return LevelSlotState.Passed;

            if (unlockCondition == LevelInCategoryUnlockCondition.AllUnlocked)
                return LevelSlotState.Unlocked;

            if (unlockCondition == LevelInCategoryUnlockCondition.PreviousFinished)
            {
                var finishedMax = data.Select(x => x.LevelId).DefaultIfEmpty(-1).Max();
                if (levelId > finishedMax + 1)
                    return LevelSlotState.Locked;
                if (levelId == finishedMax + 1)
                    return LevelSlotState.Indicated;

                Debug.LogError("This level must be locked, there must be something wrong happened");
            }
            return LevelSlotState.Unlocked;
        }

        /// <summary>
        /// Makes the standard level system current and fills in the descriptor if it is missing. An
        /// unlocked category becomes current, which triggers the slot rebuild through the
        /// subscription, and the level select screen is requested. A locked category shows a popup
        /// instead: either the star requirement against TotalStar as last computed by
        /// UpdateCategoryProgress, or the name of the category before it in its group; a category
        /// first in its group shows no popup.
        /// </summary>
        private void OnCategorySelect(CategoryViewModel categoryViewModel)
        {
            this.CurrentLevelSystem = this.StandardLevelSystem;

           if(categoryViewModel.Descriptor == null)
                categoryViewModel.Descriptor = this.StandardLevelSystem.GetCategoryDescirptor(categoryViewModel.GroupId, categoryViewModel.Id);
            if (categoryViewModel.IsUnlocked)
            {
                this.CurrentCategoryProperty.Value = categoryViewModel;
                this.Publish(new RequestMainMenuScreenCommand() { ScreenType = typeof(LevelSelectScreenViewModel) });
            }
            else
            {
                if (categoryViewModel.Descriptor.UnlockCondition == CategoryUnlockCondition.Stars)
                {
                    UnlockPopupController.Instance.ShowPopup(categoryViewModel.Descriptor.nStarCondition, TotalStar);
                }
                else if (categoryViewModel.Descriptor.UnlockCondition == CategoryUnlockCondition.PreviousFinished)
                {
                    foreach (var group in this.StandardLevelSystem.CategoryGroups)
                    {
                        var index = group.Categories.IndexOf(categoryViewModel.Descriptor);
                        if (index > 0)
                        {
                            UnlockPopupController.Instance.ShowPopup(group.Categories[index-1].CategoryName);
                            break;
                        }
                    }


                }
            } 
          
        }

        /// <summary>
        /// Starts the slot's level through the standard system when a descriptor is found. The next
        /// and previous flags are refreshed either way, from whatever level is current afterwards.
        /// </summary>
        private void OnLevelSelect(LevelSlotViewModel levelSlot)
        {
            this.CurrentLevelSystem = this.StandardLevelSystem;
            if (this.StandardLevelSystem.SetCurrentLevel(CurrentCategory.GroupId, CurrentCategory.Id, levelSlot.LevelId))
            {
                this.Publish(new StartLevelCommand() { Input = this.StandardLevelSystem.CurrentLevel });
            }
            else
            {
                Debug.Log("Not found descriptor for level " + levelSlot.LevelId);
            }

            LevelSelectRoot.NextLevelExist = this.CurrentLevelSystem.NextLevel != null;
            LevelSelectRoot.PreviousLevelExist = this.CurrentLevelSystem.PreviousLevel != null;
        }

        /// <summary>
        /// Only Normal play mode does anything. An unknown group and category pair is logged and
        /// ignored. Otherwise it takes the same path as selecting an unlocked category, without the
        /// unlock check that selection performs.
        /// </summary>
        public void PlayCategoryButton(int categoryId, GamePlayMode playMode, int groupId = 0)
        {
            if (playMode == GamePlayMode.Normal)
            {
                this.CurrentLevelSystem = this.StandardLevelSystem;
                var currentCategory = this.GetCategoryVM(groupId, categoryId);

                if (currentCategory == null)
                {
                    Debug.Log(string.Format("CategoryId = {0} not found", categoryId));
                    return;
                }
                if (currentCategory.Descriptor == null)
                    currentCategory.Descriptor = this.StandardLevelSystem.GetCategoryDescirptor(groupId, categoryId);
                this.CurrentCategoryProperty.Value = currentCategory;
                this.Publish(new RequestMainMenuScreenCommand() { ScreenType = typeof(LevelSelectScreenViewModel) });
            }
        }

        /// <summary>
        /// Moves the current level system, standard or endless, in the given direction. The level
        /// is started and the next and previous flags are refreshed only when the move succeeds.
        /// </summary>
        public void PlayLevel(LevelDirection LevelDirection)
        {
            MonoBehaviour.print("PlayLevel " + LevelDirection);
            if (this.CurrentLevelSystem.SetCurrentLevel(LevelDirection))
            {
                this.Publish(new StartLevelCommand() { Input = this.CurrentLevelSystem.CurrentLevel });
                LevelSelectRoot.NextLevelExist = this.CurrentLevelSystem.NextLevel != null;
                LevelSelectRoot.PreviousLevelExist= this.CurrentLevelSystem.PreviousLevel != null;
            }
            else
            {
                Debug.LogError("Not found level for " + LevelDirection);
            }
        }


        /// <summary>
        /// TotalStar is computed first because the star unlock check below reads it. Groups and
        /// categories are walked by list index, and each index pair is looked up as group and
        /// category ids. A category is finished when its records with stars reach its level count.
        /// Under PreviousFinished a category is unlocked only if the one before it in its
        /// view-model group is finished, while a category first in its group stays unlocked. An
        /// unrecognised condition locks it.
        /// </summary>
        private void UpdateCategoryProgress()
        {
            this.TotalStar = this.PlayerDataManager.LevelData.Sum(x => x.nStar);
            this.Publish(new CategoryScreenOnEvent() { nStars = TotalStar });
            for (var i = 0; i < this.StandardLevelSystem.CategoryGroups.Count; i++)
            {
                for (var j = 0; j < this.StandardLevelSystem.CategoryGroups[i].Categories.Count; j++)
                {
                    var categoryVM = GetCategoryVM(i, j);
                    var categoryDescriptor = this.StandardLevelSystem.GetCategoryDescirptor(categoryVM.GroupId, categoryVM.Id);

                   var playerData = this.PlayerDataManager.LevelData.Where(level => level.GroupId == i && level.CategoryId == j && level.nStar>0).ToList();
                    categoryVM.Progress = playerData.Sum(level => level.nStar);

                    categoryVM.Finished = playerData.Count() >= categoryDescriptor.Levels.Count;

                    if (categoryDescriptor.UnlockCondition == CategoryUnlockCondition.AllUnlocked)
                        categoryVM.IsUnlocked = true;
                    else if (categoryDescriptor.UnlockCondition == CategoryUnlockCondition.PreviousFinished)
                    {
                        categoryVM.IsUnlocked = true;
                        foreach (var group in this.LevelSelectRoot.CategoryGroups)
                        {
                            var index = group.Categories.IndexOf(categoryVM);
                            if (index > 0)
                            {
                                var categoryVnBefore = group.Categories[index - 1];
                                categoryVM.IsUnlocked = IsCategoryFinish(categoryVnBefore, this.PlayerDataManager.LevelData);
                                break;
                            }

                        }
                    }
                    else if (categoryDescriptor.UnlockCondition == CategoryUnlockCondition.Stars)
                    {
                        categoryVM.IsUnlocked = this.TotalStar >= categoryDescriptor.nStarCondition;
                    }
                    else
                        categoryVM.IsUnlocked = false;
                }
               
            }

        }

        /// <summary>
        /// Records a level result and refreshes the views. The record is saved only when AddData
        /// reports a new record, and the award goes into the result only in that case and only when
        /// positive; the award is not stored in the record. Assumes CurrentCategory is the category
        /// being saved, because the slot unlock rule uses it.
        /// </summary>
        public SaveLevelDataResult SaveLevelData(int groupdId, int categoryId, int levelId, int nStar, int nMoves, int Award)
        {
            var data = new PlayerLevelData()
            {
                GroupId = groupdId,
                CategoryId = categoryId,
                LevelId = levelId,
                nStar = nStar,
                nMoves = nMoves
            };
            var res = this.PlayerDataManager.AddData(data);
            if (res.IsNewRecord)
                this.PlayerDataManager.SaveData();
            if (Award > 0 && res.IsNewRecord)
                res.Award = Award;

            var categoryVM = this.GetCategoryVM(groupdId, categoryId);
            categoryVM.Progress = this.PlayerDataManager.LevelData.Where(level => level.GroupId == groupdId && level.CategoryId == categoryId && level.nStar>0).Sum(level => level.nStar);

            var levelSlot = this.LevelSelectRoot.GetLevelSlot(levelId);
            var levelData = this.PlayerDataManager.GetLevelData(groupdId, categoryId, levelId);
            // Reads the stored record back, so the slot shows the value that was kept rather than
            // the one just passed in.
            levelSlot.nStar = levelData.nStar;

            // Under PreviousFinished, unlocks the next slot unless this was the category's last
            // level or no such slot exists; UpdateLevelSlot then recomputes every slot state.
            if (this.CurrentCategory.Descriptor.LevelUnlockCondition == LevelInCategoryUnlockCondition.PreviousFinished 
                && levelId < CurrentCategory.Descriptor.Levels.Count-1
                && this.LevelSelectRoot.GetLevelSlot(levelId + 1) != null)
            {
                this.LevelSelectRoot.GetLevelSlot(levelId + 1).State = LevelSlotState.Unlocked;
            }

            this.UpdateLevelSlot();
            // The result is published to listeners as well as returned.
            this.Publish(res);
            return res;
        }

        /// <summary>
        /// True when the category's records with at least one star number at least its level count,
        /// for example 10 starred records for 10 levels; a null list gives false.
        /// </summary>
        public bool IsCategoryFinish(CategoryViewModel categoryViewModel, List<PlayerLevelData>  playerData )
        {
            var descriptor = this.StandardLevelSystem.GetCategoryDescirptor(categoryViewModel.GroupId, categoryViewModel.Id);
            if(playerData != null)
                return descriptor.Levels.Count <= playerData.Count(x => (x.GroupId == categoryViewModel.GroupId && x.CategoryId == categoryViewModel.Id && x.nStar>0));
            return false;
        }
        public void ContinuePopupConfirm(bool result)
        {
        }

        /// <summary>
        /// An endless group's button (EndlessPlayGroup): the endless level system plays that group,
        /// and a new game starts as the menu's Play starts it (ContinueSave with true).
        /// </summary>
        public override void PlayExternalCategoryCommnadHandler(PlayExternalCategoryCommnad data)
        {
            base.PlayExternalCategoryCommnadHandler(data);
            // Without a group or an endless level system, nothing happens beyond the base handler.
            if (data.CategoryGroup == null || this.EndlessLevelSystem == null) return;
            // The endless system is given only this one group and must be initialised again after
            // the swap.
            this.EndlessLevelSystem.CategoryGroups = new List<CategoryGroup> { data.CategoryGroup };
            this.EndlessLevelSystem.Init();
            this.Publish(new GameRoot_ContinueSaveCommand { Argument = true });
        }


        /// <summary>
        /// Searches every view-model group in order and returns the first match, or null if none
        /// matches.
        /// </summary>
        private CategoryViewModel GetCategoryVM(int groupId, int categoryId)
        {
            foreach (var categoryGroup in this.LevelSelectRoot.CategoryGroups)
            {
                foreach (var category in categoryGroup.Categories)
                {
                    if (category.GroupId == groupId && category.Id == categoryId)
                    {
                        return category;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Builds the same star-sum over level-count string as the level screen event. It needs a
        /// current category and a current level system, and it uses the ids as list indices.
        /// </summary>
        public string GetCategoryProgress()
        {
            var data = this.PlayerDataManager.LevelData.Where(x => x.GroupId == this.CurrentCategory.GroupId && x.CategoryId == this.CurrentCategory.Id).ToList();
            var progress = data.Where(level => level.nStar > 0).Sum(level => level.nStar);
            var total = this.CurrentLevelSystem.CategoryGroups[this.CurrentCategory.GroupId].Categories[this.CurrentCategory.Id].Levels.Count;
            return progress + "/" + total;
        }


    }
    /// <summary>
    /// Holds the inputs of a level start: the level to play, a time-limit flag and optional save
    /// data, each a plain read-write property.
    /// </summary>
    public class StartLevelCommandBase
    {
        private uFrameLevel _Input;

        private bool _TimeLimit;

        private GameSaveBase _SaveData;

        public StartLevelCommandBase()
        {
        }

        public uFrameLevel Input
        {
            set
            {
                _Input = value;
            }
            get
            {
                return _Input;
            }
        }

        public bool TimeLimit
        {
            set
            {
                _TimeLimit = value;
            }
            get
            {
                return _TimeLimit;
            }
        }

        public GameSaveBase SaveData
        {
            set
            {
                _SaveData = value;
            }
            get
            {
                return _SaveData;
            }
        }
    }
}
