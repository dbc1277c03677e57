/*
 * Concrete views for the level-select screens. CategoryView plays a short press animation before
 * it selects its category, and it shows progress, lock state and the unlock condition.
 * LevelSelectRootView picks the prefabs used for the page and category-group views and attaches
 * page-change handlers to the two snap scroll rects. Its Bind clears the stale groups, binds the
 * collections through the base view and runs InitCategories. It then listens for events that set
 * start pages, re-initialise the snaps or refresh the per-category progress counts shown for group
 * 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree
{

    public class CategoryView : CategoryViewBase
    {
        public Text TxtCategoryName;
        public Text TxtCategoryDesciption;
        public Text TxtProgress;
        public Image ImgProgressFill;
        public GameObject Lock;
        public GameObject Unlock;
        public GameObject PreviousLock;
        public GameObject StarLock;
        public Text TxtStarUnlockNeeded;
        private Button _thisButton;
        /// <summary>
        /// When false, only the button, active and progress bindings are made; the lock objects and
        /// descriptor texts are left as they are in the scene.
        /// </summary>
        public bool BindUI = true;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();

            _thisButton = GetComponent<Button>();
            this.BindButtonToHandler(_thisButton, () =>
            {
                // The scale goes to 1.05 in 0.075 s and, with two yoyo loops, comes back to 1. The
                // select command therefore fires only when the bounce ends, about 0.15 s after the
                // click.
                transform.DOScale(new Vector3(1.05f, 1.05f), .075f).SetLoops(2, LoopType.Yoyo).OnComplete(
                    () => { Category.ExecuteCategorySelect(); });
            });

            this.BindProperty(Category.ActiveProperty, active => gameObject.SetActive(active));
            this.BindProperty(Category.ProgressProperty, progress =>
            {
                // Progress values that arrive while no descriptor is set leave the text and fill
                // unchanged.
                if (Category.Descriptor != null)
                {
                    // Each level is worth 3 in three-star mode and 1 otherwise. For example, 10
                    // levels in three-star mode with progress 12 show "12/30" and a fill of 12/30
                    // = 0.4.
                    var starAward = LevelManagerService.Instance.StarMode == StarMode.ThreeStar ? 3 : 1;
                    TxtProgress.text = progress + "/" + (Category.Descriptor.Levels.Count * starAward);
                    if (ImgProgressFill != null)
                    {
                        ImgProgressFill.fillAmount = progress*1f/(Category.Descriptor.Levels.Count*starAward);
                    }
                }
            });

            if (BindUI)
            {
                this.BindProperty(Category.IsUnlockedProperty, isUnlocked =>
                {
                    Lock.SetActive(!isUnlocked);
                    Unlock.SetActive(isUnlocked);

                });
                // Take(1) uses only the first value the property emits, so later descriptor
                // changes do not refresh the name, the description or which lock hint is shown. A
                // Stars condition shows the star lock and hides the previous-category lock; any
                // other condition does the reverse.
                Category.DescriptorProperty.Take(1).Subscribe(descriptor =>
                {
                    TxtCategoryName.text = descriptor.CategoryName;

                    //display condition to unlock a new category
                    if (descriptor.UnlockCondition == CategoryUnlockCondition.Stars)
                    {
                        if (TxtStarUnlockNeeded != null)
                        {
                            TxtStarUnlockNeeded.text = descriptor.nStarCondition.ToString();
                        }
                        if (StarLock != null)
                        {
                            StarLock.gameObject.SetActive(true);
                        }

                        if (PreviousLock != null)
                        {
                            PreviousLock.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        if (StarLock != null)
                        {
                            StarLock.gameObject.SetActive(false);
                        }

                        if (PreviousLock != null)
                        {
                            PreviousLock.gameObject.SetActive(true);
                        }
                    }


                    if (TxtCategoryDesciption != null)
                    {
                        TxtCategoryDesciption.text = descriptor.CategoryDescription;
                    }

                });
            }

        }

    }


    public partial class LevelSelectRootView
    {
        /// <summary>
        /// Create the view that the collection of view models should be attached to. 
        /// </summary>
        public override ViewBase PagesCreateView(ViewModel viewModel)
        {
            // Without a prefab, the base hook creates the view from the view model. The as-cast
            // returns null if the created view is not a PageView.
            if (PagePrefab == null)
            {
                return base.PagesCreateView(viewModel) as PageView;
            }

            return InstantiateView(PagePrefab, viewModel) as PageView;
        }

        /// <summary>
        /// Create the view that the collection of view models should be attached to. 
        /// </summary>
        public override ViewBase CategoryGroupsCreateView(ViewModel viewModel)
        {
            // Same prefab fallback as for pages, returning null when the created view is not a
            // CategoryGroupView.
            if (CategoryGroupPrefab == null)
            {
                return base.CategoryGroupsCreateView(viewModel) as CategoryGroupView;
            }

            return InstantiateView(CategoryGroupPrefab, viewModel) as CategoryGroupView;
        }
    }

    public partial class LevelSelectRootView : LevelSelectRootViewBase
    {
        public Snap2DScrollRect CategoryGroupSnap;
        public Snap2DScrollRect LevelPageSnap;
        public GameObject CategoryGroupPrefab;
        public GameObject PagePrefab;
        public List<Color> PageColors;
        public List<uFramePlayCategory> UPlayCategories;

        [uFrame.IOC.Inject]
        public LevelManagerService LevelManagerService { get; set; }

        /// <summary>
        /// Only CategorySelect and LevelSelect are handled; any other PageEnum value changes
        /// nothing.
        /// </summary>
        public void SetPageNumber(PageEnum pageEum, int page)
        {
            if (pageEum == PageEnum.CategorySelect)
            {
                CategoryGroupSnap.StartAtPage = page;
            }
            else if (pageEum == PageEnum.LevelSelect)
            {
                LevelPageSnap.StartAtPage = page;
            }
        }

        protected override IEnumerator Start()
        {
            // The category-group snap is optional here, but LevelPageSnap is dereferenced without
            // a check and must be assigned.
            if (CategoryGroupSnap != null)
            {
                CategoryGroupSnap.Clear(false);
                CategoryGroupSnap.onPageChanged += OnCategoryGroupChange;
            }
            // Clearing and handler attachment happen before base.Start() is returned, so they are
            // done before the base coroutine starts running.
            LevelPageSnap.Clear(!_PagesViewFirst);
            LevelPageSnap.onPageChanged += OnPageGroupChange;

            return base.Start();
        }

        public override void Bind()
        {
            // The view model outlives the scene, so groups left by an unloaded copy of it are
            // dropped; InitCategories then matches this scene's groups by index.
            LevelSelectRoot.CategoryGroups.Clear();
            base.Bind();

            // This runs after base.Bind, so any view models the command adds to the bound
            // CategoryGroups or Pages collections get views through the create hooks above.
            ExecuteInitCategories();

            // Updates only the start page of the matching snap. The subscription is disposed
            // together with this view.
            this.OnEvent<SetStartPageEvent>().Subscribe(data =>
            {
                if (data.Page == PageEnum.CategorySelect)
                {
                    if (CategoryGroupSnap != null)
                    {
                        CategoryGroupSnap.StartAtPage = data.PageNumber;
                    }
                }
                else if (data.Page == PageEnum.LevelSelect)
                {
                    LevelPageSnap.StartAtPage = data.PageNumber;
                }
            }).DisposeWith(this);

            // Counts LevelData entries with GroupId 0 and this category's id, then compares the
            // count with the number of levels in the category at that index in group 0. For
            // example, 4 entries and 12 levels give "4/12". Group 0 must exist and CategoryId must
            // be a valid index, or the indexing throws.
            foreach (var uPlayCategory in UPlayCategories)
            {
                // show the progress of each category
                if (uPlayCategory.TxtProgress != null)
                {
                    int currentProgress =
                        LevelManagerService.PlayerDataManager.LevelData.Count(x => x.GroupId == 0 && x.CategoryId == uPlayCategory.CategoryId);
                    int totalLevels =
                        LevelSelectRoot.CategoryGroups[0].Categories[uPlayCategory.CategoryId].Descriptor.Levels.Count;
                    uPlayCategory.TxtProgress.text = currentProgress + "/" + totalLevels;
                }
            }

            // The screen type chooses the action: re-initialise the category snap, refresh the
            // progress texts, or re-initialise the level page snap. Any other screen type is
            // ignored.
            this.OnEvent<RequestMainMenuScreenCommand>().Subscribe(data =>
            {
                if (data.ScreenType == typeof(CategorySelectScreenViewModel))
                {
                    if (CategoryGroupSnap != null)
                    {
                        CategoryGroupSnap.Init();
                    }
                }
                else if (data.ScreenType == typeof(MenuScreenViewModel))
                {
                    // Repeats the bind-time calculation so the text reflects LevelData as it
                    // stands when the menu screen is requested.
                    foreach (var uPlayCategory in UPlayCategories)
                    {
                        // show the progress of each category
                        if (uPlayCategory.TxtProgress != null)
                        {
                            int currentProgress =
                                LevelManagerService.PlayerDataManager.LevelData.Count(
                                    x => x.GroupId == 0 && x.CategoryId == uPlayCategory.CategoryId);
                            int totalLevels =
                                LevelSelectRoot.CategoryGroups[0].Categories[uPlayCategory.CategoryId].Descriptor
                                    .Levels.Count;
                            uPlayCategory.TxtProgress.text = currentProgress + "/" + totalLevels;
                        }
                    }
                }
                else if (data.ScreenType == typeof(LevelSelectScreenViewModel))
                {
                    LevelPageSnap.Init();
                }

            }).DisposeWith(this);

            LevelSelectRoot.CurrentCategoryProperty.Subscribe(category =>
            {
            });

        }

        public void OnCategoryGroupChange(int group)
        {
        }

        public void OnPageGroupChange(int page)
        {
            // The page index comes from the snap's onPageChanged, which Start attaches.
            // Out-of-range pages and pages without slots are ignored.
            if (LevelSelectRoot != null && LevelSelectRoot.Pages != null && LevelSelectRoot.Pages.Count > page
                && LevelSelectRoot.Pages[page].LevelSlots.Count > 0)
            {
                var firstId = LevelSelectRoot.Pages[page].LevelSlots[0].LevelId;
            }
        }
    }
}
