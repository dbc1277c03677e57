/*
 * Fills the level-select root view model from the category groups configured in
 * LevelManagerService's standard level system. InitCategories first deactivates every existing
 * category view model. It then walks the groups and categories by index, reusing the view models
 * at those positions or creating new ones through the injected group and category controllers, and
 * activates each category that has a configured descriptor. Entries beyond the configured counts
 * stay in place but remain inactive.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;

namespace MatchThree
{
    public class LevelSelectRootController : LevelSelectRootControllerBase
    {
        [Inject]
        public CategoryGroupController CategoryGroupController;

        [Inject]
        public CategoryController CategoryController;

        [Inject]
        public LevelManagerService LevelManagerService
        {
            get;
            set;
        }

        public override void InitializeLevelSelectRoot(LevelSelectRootViewModel viewModel)
        {
            base.InitializeLevelSelectRoot(viewModel);
        }
        public override void InitCategories(LevelSelectRootViewModel viewModel)
        {
            base.InitCategories(viewModel);
            var categoryGroups = LevelManagerService.StandardLevelSystem.CategoryGroups;
            // Resetting first means that categories left over past the configured count do not
            // stay shown.
            foreach (var categoryGroup in viewModel.CategoryGroups)
            {
                foreach (var category in categoryGroup.Categories)
                {
                    category.Active = false;
                }
            }
            for (int i = 0; i < categoryGroups.Count; i++)
            {
                // i never exceeds the current group count here, because groups are visited in
                // order and each missing group is appended, so this loop never reaches the null
                // branch of GetCategoryGroup.
                var groupvm = GetCategoryGroup(viewModel, i);
                groupvm.GroupId = i;
                for (int j = 0; j < categoryGroups[i].Categories.Count; j++)
                {
                    // A null configured category is logged and skipped; its slot still gets a view
                    // model, so later indices line up, and it stays inactive.
                    if (LevelManagerService.StandardLevelSystem.CategoryGroups[i].Categories[j] == null)
                    {
                        Debug.LogError("Error : Category " + LevelManagerService.StandardLevelSystem.CategoryGroups[i].Name + "-" + j + " is null, please check in kernel scene");
                        GetCategory(groupvm, j).Active = false;
                        continue;
                    }
                    var categoryvm = GetCategory(groupvm, j);
                    categoryvm.GroupId = i;
                    categoryvm.Id = j;
                    categoryvm.Active = true;
                    // Every configured category is marked unlocked here; the descriptor's own
                    // unlock condition is not consulted.
                    categoryvm.IsUnlocked = true;
                    categoryvm.Descriptor = LevelManagerService.StandardLevelSystem.CategoryGroups[i].Categories[j];
                }
            }
        }

        private CategoryGroupViewModel GetCategoryGroup(LevelSelectRootViewModel viewModel, int index)
        {
            // Returns the existing entry, appends a new one when index is exactly one past the
            // end, and logs and returns null for any larger index.
            if (index < viewModel.CategoryGroups.Count)
                return viewModel.CategoryGroups[index];

            if (index == viewModel.CategoryGroups.Count)
            {
                var newCategoryGroup = CategoryGroupController.CreateCategoryGroup();
                viewModel.CategoryGroups.Add(newCategoryGroup);
                return newCategoryGroup;
            }
            Debug.Log("Index out of array");
            return null;
        }

        private CategoryViewModel GetCategory(CategoryGroupViewModel categoryGroup, int index)
        {
            if (index < categoryGroup.Categories.Count)
                return categoryGroup.Categories[index];

            // The same rule applies as for groups; the inner loop's in-order walk keeps j at or
            // below the current category count.
            if (index == categoryGroup.Categories.Count)
            {
                var newCategory = CategoryController.CreateCategory();
                categoryGroup.Categories.Add(newCategory);
                return newCategory;
            }
            Debug.Log("Index out of array");
            return null;
        }
    }
}
