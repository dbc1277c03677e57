/*
 * Adds page lookups to the level-select view model and computes its category name from the current
 * category's descriptor.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MatchThree
{
    public partial class LevelSelectRootViewModel
    {

        /// <summary>
        /// Returns a new list of the pages whose Active flag is set, in collection order.
        /// </summary>
        public List<PageViewModel>  ActivePages()
        {
            return Pages.ToList().Where(page => page.Active).ToList();
        }

        /// <summary>
        /// Counts slots across pages as one flat index; with pages of 3 and 2 slots, index 4 is the
        /// second page's second slot, index 5 creates a new active page and returns its first slot,
        /// and index 6 or any negative index logs and returns null.
        /// </summary>
        public LevelSlotViewModel GetLevelSlot(int levelIndex)
        {
            int globalIndex = 0;
            foreach(var page in Pages)
            {
                foreach(var level in page.LevelSlots)
                {
                    if (levelIndex == globalIndex)
                    {
                        return level;
                    }

                    globalIndex++;
                }
            }
            if (levelIndex == globalIndex)//create cell and page
            {
                var page = PageController.CreatePage();
                page.Active = true;
                Pages.Add(page);
                return page.LevelSlots[0];
            }

            Debug.Log("Out of array");
            return null;
        }

  


        public override string ComputeCurrentCategoryName()
        {
            if (CurrentCategory != null && CurrentCategory.Descriptor != null)
            {
                return CurrentCategory.Descriptor.CategoryName;
            }
            return base.ComputeCurrentCategoryName();

        }
    }
}
