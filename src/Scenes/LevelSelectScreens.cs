using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static MatchThree.Scenes.SceneKit;

namespace MatchThree.Scenes
{
    /// <summary>The category-select and level-select screens of the main menu scene, and their LevelSelectRootView.</summary>
    /// <remarks>
    /// The category views are placed in the scene, one per category of the standard group (LevelData), named
    /// "Category_0", "Category_1", ... (the view's own GameObject is its button); their group view and the root view
    /// take their view models from them (view first). The level pages are clones of a page prefab holding six
    /// slots "Level_1" ... "Level_6" (view first too), made by LevelSelectRootView when LevelManagerService asks for
    /// a slot. Views and the star text start in creation order, and a screen's binding hides it at once, so each
    /// screen's content is built before the screen object and then moved under it: the category views bind (and
    /// listen for their Descriptor) before the root view's InitCategories sets it, and the star text listens before
    /// the first CategoryScreenOnEvent.
    /// </remarks>
    public static class LevelSelectLayout
    {
        /// <summary>One view per category of LevelData's standard group 0.</summary>
        const int CategoryViews = 3;
        const int SlotsPerPage = 6;

        public static void BuildScreens(Transform screens)
        {
            // --- Category select ---
            var categoryPanel = Ui("CategoryPanel", screens, 720, 1280);
            Label("Title", categoryPanel, "Categories").transform.localPosition = new Vector3(0, 560);
            TextOnEvent(Label("TotalStars", categoryPanel, "Stars: 0"), "CategoryScreenOnEvent", "nStars");

            var groupSnap = Ui("CategoryGroups", categoryPanel, 720, 900).gameObject.AddComponent<Snap2DScrollRect>();
            groupSnap.Content = Ui("Content", groupSnap.transform, 720, 900);
            var groupObject = Ui("Group_0", groupSnap.Content, 720, 900);
            for (int j = 0; j < CategoryViews; j++)
                CategoryButton("Category_" + j, groupObject, j);
            // The group takes its categories' view models when it binds, so its view is added (and starts) after theirs.
            var group = groupObject.gameObject.AddComponent<CategoryGroupView>();
            group._Name = "Classic";
            Set(group, "_CategoriesParent", groupObject);
            Set(group, "_CategoriesViewFirst", true);

            // The arcade group's button: EndlessPlayGroup with the group (the kernel's endless categories) on its object.
            var endless = Button("PlayEndless", categoryPanel, "Arcade");
            endless.transform.localPosition = new Vector3(0, -520);
            var endlessGroup = endless.gameObject.AddComponent<CategoryGroup>();
            var arcade = LevelManagerService.Instance != null ? LevelManagerService.Instance.EndlessCategoryGroups[0] : null;
            if (arcade != null)
            {
                endlessGroup.Name = arcade.Name;
                endlessGroup.IsEndless = true;
                endlessGroup.Categories = new List<CategoryBase>(arcade.Categories);
            }
            endless.gameObject.AddComponent<EndlessPlayGroup>().Button = endless;

            var categoryScreen = MainMenuSceneLayout.Screen<CategorySelectScreenView>("CategorySelectScreen", screens, false);
            MainMenuSceneLayout.HomeBackButtons(categoryScreen, back: false);
            categoryPanel.SetParent(categoryScreen.transform, false);

            // --- Level select ---
            var levelPanel = Ui("LevelPanel", screens, 720, 1280);
            Label("Title", levelPanel, "Levels").transform.localPosition = new Vector3(0, 560);
            TextOnEvent(Label("CategoryStars", levelPanel, ""), "LevelScreenOnEvent", "Progress");
            var pageSnap = Ui("Pages", levelPanel, 720, 900).gameObject.AddComponent<Snap2DScrollRect>();
            pageSnap.Content = Ui("Content", pageSnap.transform, 720, 900);

            var levelScreen = MainMenuSceneLayout.Screen<LevelSelectScreenView>("LevelSelectScreen", screens, false);
            MainMenuSceneLayout.HomeBackButtons(levelScreen, back: false);
            levelPanel.SetParent(levelScreen.transform, false);

            // --- The page prefab (under an inactive holder, the template itself active) ---
            var prefabs = Obj("_LevelSelectPrefabs", screens.parent);
            prefabs.SetActive(false);
            var page = PagePrefab(prefabs.transform);

            // --- The root view: beside the screens (not under them, the main-menu root takes the screens' views) ---
            var root = Ui("LevelSelectRoot", screens.parent, 720, 1280).gameObject.AddComponent<LevelSelectRootView>();
            root.CategoryGroupSnap = groupSnap;
            root.LevelPageSnap = pageSnap;
            root.PagePrefab = page;
            root.PageColors = new List<Color>();
            root.UPlayCategories = new List<uFramePlayCategory>();
            Set(root, "_CategoryGroupsParent", groupSnap.Content);
            Set(root, "_CategoryGroupsViewFirst", true);
            Set(root, "_PagesParent", pageSnap.Content);
        }

        /// <summary>A category view that is its own button, with name, description, star progress and lock state.</summary>
        static CategoryView CategoryButton(string name, Transform parent, int index)
        {
            var button = Button(name, parent);
            ((RectTransform)button.transform).sizeDelta = new Vector2(600, 240);
            button.transform.localPosition = new Vector3(0, 280 - 280 * index);
            var view = button.gameObject.AddComponent<CategoryView>();
            view._Id = index;
            view.TxtCategoryName = Label("Name", button.transform);
            view.TxtCategoryDesciption = Label("Description", button.transform);
            view.TxtProgress = Label("Progress", button.transform);
            view.Unlock = Ui("Unlocked", button.transform).gameObject;
            view.Lock = Ui("Locked", button.transform).gameObject;
            view.StarLock = Ui("StarLock", view.Lock.transform).gameObject;
            view.TxtStarUnlockNeeded = Label("StarsNeeded", view.StarLock.transform);
            view.PreviousLock = Label("PreviousLock", view.Lock.transform, "Finish the previous category").gameObject;
            return view;
        }

        /// <summary>A page of level slots, each slot its own button with level number, stars and state objects.</summary>
        static GameObject PagePrefab(Transform parent)
        {
            var page = Ui("Page", parent, 720, 900).gameObject;
            for (int i = 0; i < SlotsPerPage; i++)
                Slot("Level_" + (i + 1), page.transform, i);
            // The page takes its slots' view models when it binds.
            var view = page.AddComponent<PageView>();
            Set(view, "_LevelSlotsParent", page.transform);
            Set(view, "_LevelSlotsViewFirst", true);
            ActiveWhen(page, "Active", MyEnumCondition.True);
            return page;
        }

        static LevelSlotView Slot(string name, Transform page, int index)
        {
            var button = Button(name, page);
            ((RectTransform)button.transform).sizeDelta = new Vector2(200, 200);
            button.transform.localPosition = new Vector3(-220 + 220 * (index % 3), 200 - 260 * (index / 3));
            var slot = button.gameObject.AddComponent<LevelSlotView>();
            ActiveWhen(slot.gameObject, "Active", MyEnumCondition.True);

            var number = Label("Number", button.transform).gameObject.AddComponent<TextBindingComponent>();
            number.PropertyName = "LevelId";
            number.NumberAdd = 1;
            for (int s = 1; s <= 3; s++)
            {
                var star = Ui("Star_" + s, button.transform, 40, 40, -50 + 50 * (s - 1), -70).gameObject;
                star.AddComponent<Image>();
                var shown = ActiveWhen(star, "nStar", MyEnumCondition.GreaterOrEqual);
                shown.ConditionValue = s;
            }
            slot.Locked = Ui("Locked", button.transform).gameObject;
            slot.Unlocked = Ui("Unlocked", button.transform).gameObject;
            slot.Passed = Ui("Passed", button.transform).gameObject;
            slot.Indicated = Ui("Indicated", button.transform).gameObject;
            return slot;
        }

        /// <summary>The star count under the title, "Stars: {0}" of the event's property.</summary>
        static void TextOnEvent(Text label, string eventName, string property)
        {
            label.transform.localPosition = new Vector3(0, 480);
            var update = label.gameObject.AddComponent<TextUpdateOnEventComponent>();
            update.EventName = eventName;
            update.UpdateFrom = UpdateFrom.Event;
            update.PropertyName = property;
            update.DisplayFormat = "Stars: {0}";
        }

        /// <summary>Shows the object while the view-model property meets the condition.</summary>
        static ActiveBindingComponent ActiveWhen(GameObject go, string property, MyEnumCondition condition)
        {
            var binding = go.AddComponent<ActiveBindingComponent>();
            binding.PropertyName = property;
            binding.Conditon = condition;
            return binding;
        }
    }
}
