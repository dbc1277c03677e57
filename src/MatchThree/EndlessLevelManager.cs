/*
 * Hands out endless-mode levels from a list that GetDescriptor extends on demand through
 * AddLevels, which appends rotated copies of the first half of each category's levels, with time
 * limits scaled by a factor that shrinks as the requested id grows.
 */
namespace MatchThree
{
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;

	public class EndlessLevelManager
	{
		public CategoryGroup EndlessCategoryGroup;
		public List<LevelBase> Levels;

		public LevelBase GetDescriptor(int levelId)
		{
			// Batches are added until the id is covered, or until a batch adds no level.
			var count = -1;
			while (levelId >= this.Levels.Count && this.Levels.Count > count)
			{
				count = this.Levels.Count;
				// With 10 levels and id 25, addTimes is 2, giving a factor of 0.6; an empty list
				// gives 1.
				var addTimes = this.Levels.Count > 0 ? Mathf.FloorToInt(levelId / ((float)this.Levels.Count)) : 0;
				this.AddLevels(1 - (addTimes * 0.2f));
			}

			return this.Levels[levelId];
		}

		private void AddLevels(float timeReducePerent)
		{
			foreach (var categoryBase in this.EndlessCategoryGroup.Categories)
			{
				// A category with 5 levels contributes its first 2.
				var levels = categoryBase.Levels.Take<LevelBase>(Mathf.FloorToInt(categoryBase.Levels.Count / 2f)).ToList();
				levels.Shuffle();

				var transformedLevels = new List<LevelBase>();
				foreach (var level in levels)
				{
					var copy = level.CloneAndRotate();
					copy.TimeLimit = Mathf.RoundToInt(copy.TimeLimit * timeReducePerent);
					transformedLevels.Add(copy);
				}

				this.Levels.AddRange(transformedLevels);
			}
		}
	}
}
