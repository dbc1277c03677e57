/*
 * Holds the level list for one category as BallShootLevel items only. The overrides add, remove
 * and replace entries in GameLevels, casting each LevelBase with as, so a level of another type is
 * stored as null.
 */
using System.Collections.Generic;

namespace MatchThree
{
    public class BallShootCategory : CategoryBase
    {
        public override List<LevelBase> Levels
        {
            get
            {
                
                // Builds a fresh list on each read, so changes to the returned list never reach
                // GameLevels.
                var newlist = new List<LevelBase>();
                foreach (var ballShootLevel in GameLevels)
               {
                   newlist.Add(ballShootLevel);
               }

                    return newlist;
            }
           
        }

        public List<BallShootLevel> GameLevels = new List<BallShootLevel>();

        public override void AddLevel(LevelBase level)
        {
            GameLevels.Add(level as BallShootLevel);
        }

        public override void RemoveAt(int index)
        {
            GameLevels.RemoveAt(index);
        }

        public override void RemoveLevel(LevelBase level)
        {
            GameLevels.Remove(level as BallShootLevel);
        }

        public override void SaveLevel(int index, LevelBase level)
        {
            GameLevels[index] = level as BallShootLevel;
        }

        public void InitBall()
        {
            GameLevels.ForEach(x=>
            {
                var path = x.Spawners[0].Path;
                path.InitPath(false);
                // InitBall is 0.5 / BallInterval rounded up: a BallInterval of 0.04 gives 25 × 0.5
                // = 12.5, so 13. Each level needs at least one spawner.
                x.Spawners[0].InitBall = UnityEngine.Mathf.CeilToInt((1f/path.BallInterval) * 0.5f);
                x.TargetScore = 120;
            });
        }

    }
}
