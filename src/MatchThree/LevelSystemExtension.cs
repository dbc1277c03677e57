/*
 * Looks up a category by group and category index; an out-of-range index throws
 * ArgumentOutOfRangeException from the List indexer.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    public static class LevelSystemExtension
    {
        public static CategoryBase GetCategoryDescriptor(this List<CategoryGroup> categoryGroups, int groupId,
            int categoryId)
        {
            return categoryGroups[groupId].Categories[categoryId];
        }
    }
}
