using System.Collections.Generic;
using UnityEngine;
using static MatchThree.Scenes.SceneKit;

namespace MatchThree.Scenes
{
    /// <summary>
    /// The game's level data (scene objects of the kernel scene in Unity), under the LevelManagerService object:
    /// the standard category groups (category select / level select) and the endless group (arcade play), their
    /// categories and levels, the path templates the levels' spawners point at, and the game service's endless start saves.
    /// </summary>
    /// <remarks>
    /// World coordinates of the board: the orthographic camera (size 5) at the origin sees y from -5 to 5 and
    /// x from about -2.8 to 2.8; the gunner stands near the bottom centre. Path templates sit at the origin, so
    /// their local control points are world points; they are active objects under an inactive holder.
    /// </remarks>
    public static class LevelData
    {
        public static void Build(LevelManagerService service, BallShootGameService game)
        {
            var root = Obj("_LevelData", service.transform).transform;
            var holder = Obj("_Paths", root);
            holder.SetActive(false);
            var paths = holder.transform;

            // Two bends across the board, ending above the gunner.
            var snake = Path("Path_Snake", paths,
                new Vector3(-2.3f, 4.2f), new Vector3(0f, 4.8f), new Vector3(2.6f, 4.4f), new Vector3(2.3f, 3.0f),
                new Vector3(2.0f, 1.8f), new Vector3(-2.6f, 2.4f), new Vector3(-2.3f, 1.0f),
                new Vector3(-2.0f, -0.2f), new Vector3(1.6f, 0.4f), new Vector3(1.2f, -1.2f));
            // Down the left side, under to the right, back up and into the centre.
            var loop = Path("Path_Loop", paths,
                new Vector3(-2.3f, 4.4f), new Vector3(-2.6f, 1.0f), new Vector3(-2.4f, -1.5f), new Vector3(-1.0f, -1.6f),
                new Vector3(0.5f, -1.7f), new Vector3(2.5f, -1.0f), new Vector3(2.2f, 1.0f),
                new Vector3(2.0f, 2.5f), new Vector3(0.5f, 3.0f), new Vector3(0f, 1.5f));
            // Two chains, one down each side.
            var left = Path("Path_Left", paths,
                new Vector3(-2.3f, 4.4f), new Vector3(-0.8f, 3.4f), new Vector3(-2.6f, 1.0f), new Vector3(-0.8f, -0.6f));
            var right = Path("Path_Right", paths,
                new Vector3(2.3f, 4.4f), new Vector3(0.8f, 3.4f), new Vector3(2.6f, 1.0f), new Vector3(0.8f, -0.6f));

            // Group 0: the first category is open, the second opens when the first is finished, the third at 6 stars.
            var classic = Group("Classic", root, false,
                Category("Meadow", "Learn to shoot", CategoryUnlockCondition.AllUnlocked, 0, LevelInCategoryUnlockCondition.PreviousFinished,
                    Level(200, 1f, Spawner(snake, 12, 0, 0, 1, 1, 2, 2, 0, 1, 2, 0, 1, 2, 2, 1, 0, 0, 2, 1, 1, 0, 2, 0)),
                    Level(250, 1f, Spawner(loop, 14)),
                    Level(300, 1.1f, Spawner(snake, 16)),
                    Level(350, 1.1f, Spawner(left, 10), Spawner(right, 10))),
                Category("Canyon", "Finish Meadow first", CategoryUnlockCondition.PreviousFinished, 0, LevelInCategoryUnlockCondition.PreviousFinished,
                    Level(300, 1.2f, Spawner(loop, 16)),
                    Level(350, 1.2f, Spawner(snake, 18)),
                    Level(400, 1.3f, Spawner(left, 12), Spawner(right, 12))),
                Category("Volcano", "Collect 6 stars", CategoryUnlockCondition.Stars, 6, LevelInCategoryUnlockCondition.AllUnlocked,
                    Level(400, 1.3f, Spawner(snake, 20)),
                    Level(450, 1.4f, Spawner(loop, 20)),
                    Level(500, 1.5f, Spawner(left, 14), Spawner(right, 14))));
            service.StandardCategoryGroups = new List<CategoryGroup> { classic };

            // The endless game plays group 0; each difficulty starts in its own category, whose balls are faster.
            BallShootCategory Arcade(string name, float ballSpeed) =>
                Category(name, "Endless play", CategoryUnlockCondition.AllUnlocked, 0, LevelInCategoryUnlockCondition.AllUnlocked,
                    Level(150, ballSpeed, Spawner(snake, 14)),
                    Level(200, ballSpeed, Spawner(loop, 14)),
                    Level(250, ballSpeed, Spawner(left, 10), Spawner(right, 10)));
            var arcade = Group("Arcade", root, true, Arcade("Easy", 1f), Arcade("Normal", 1.2f), Arcade("Hard", 1.4f));
            service.EndlessCategoryGroups = new List<CategoryGroup> { arcade };

            // The saves a new arcade game starts from, one for each difficulty: the first level of its category.
            for (var difficulty = 0; difficulty < arcade.Categories.Count; difficulty++)
            {
                game.EndlessStartLevels.Add(new BallShootGameSave
                {
                    GameSaveStats = new BallShootGameSaveStats { CategoryId = difficulty, LevelId = 0 }
                });
            }
        }

        /// <summary>A path template: cubic Bezier control points (3n+1), the gunner's place and blank backgrounds.</summary>
        static BeizureCurvePath Path(string name, Transform parent, params Vector3[] controlPoints)
        {
            var path = Add<BeizureCurvePath>(name, parent);
            path.ControlPoints = new List<Vector3>(controlPoints);
            path.BallSize = 0.5f;
            path.TotalMoveTime = 90f;
            path.GunPos = Obj("GunPos", path.transform);
            path.GunPos.transform.localPosition = new Vector3(0f, -3.6f, 0f);
            path.BgSprites = new List<TextAsset> { new TextAsset("") };
            return path;
        }

        static CategoryGroup Group(string name, Transform parent, bool endless, params BallShootCategory[] categories)
        {
            var group = Add<CategoryGroup>(name, parent);
            group.Name = name;
            group.IsEndless = endless;
            foreach (var category in categories)
            {
                category.transform.SetParent(group.transform, false);
                group.Categories.Add(category);
            }
            return group;
        }

        static BallShootCategory Category(string name, string description, CategoryUnlockCondition unlock, int stars,
            LevelInCategoryUnlockCondition levelUnlock, params BallShootLevel[] levels)
        {
            var category = Add<BallShootCategory>(name);
            category.CategoryName = name;
            category.CategoryDescription = description;
            category.UnlockCondition = unlock;
            category.nStarCondition = stars;
            category.LevelUnlockCondition = levelUnlock;
            category.GameLevels = new List<BallShootLevel>(levels);
            return category;
        }

        static BallShootLevel Level(int targetScore, float ballSpeed, params BallShoot_Spawnner[] spawners)
        {
            return new BallShootLevel
            {
                TargetScore = targetScore,
                BallSpeed = ballSpeed,
                Spawners = new List<BallShoot_Spawnner>(spawners)
            };
        }

        /// <summary>A spawner on a path: InitBall balls come in fast; colours 0-2 in order, none for random ones.</summary>
        static BallShoot_Spawnner Spawner(BeizureCurvePath path, int initBall, params int[] colors)
        {
            var spawner = new BallShoot_Spawnner { Path = path, InitBall = initBall };
            foreach (var color in colors) spawner.Balls.Add(new BallShoot_Ball { Color = color });
            return spawner;
        }
    }
}
