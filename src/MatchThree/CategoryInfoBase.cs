/*
 * Plain data holder for one category's progress: its group and category ids, its name, levels
 * passed against total levels, and stars acquired against total stars. Each property reads and
 * writes its own private field with no checks or change notification, so every value, including a
 * negative one, is kept exactly as given.
 */
namespace MatchThree
{
    public class CategoryInfoBase 
    {
        public CategoryInfoBase()
        {
        }
        private int _GroupdId;

        private int _CategoryId;

        private string _CategoryName;

        /// <summary>
        /// Filled by the level manager as the number of this category's records that have at least
        /// one star.
        /// </summary>
        private int _nLevelPassed;

        private int _TotalLevel;

        private int _nStarAcquired;

        /// <summary>
        /// The most stars the category can give: three per level in three-star mode, otherwise one
        /// per level.
        /// </summary>
        private int _TotalStar;
        
        
		
		
		public int GroupdId
		{
		    set
		    {
		       _GroupdId = value;
		       
		    }
		    get
		    {
		        return _GroupdId;
		    }
		}
		
		
		
		public int CategoryId
		{
		    set
		    {
		       _CategoryId = value;
		       
		    }
		    get
		    {
		        return _CategoryId;
		    }
		}
		
		
		
		public string CategoryName
		{
		    set
		    {
		       _CategoryName = value;
		       
		    }
		    get
		    {
		        return _CategoryName;
		    }
		}
		
		
		
		public int nLevelPassed
		{
		    set
		    {
		       _nLevelPassed = value;
		       
		    }
		    get
		    {
		        return _nLevelPassed;
		    }
		}
		
		
		
		public int TotalLevel
		{
		    set
		    {
		       _TotalLevel = value;
		       
		    }
		    get
		    {
		        return _TotalLevel;
		    }
		}
		
		
		
		public int nStarAcquired
		{
		    set
		    {
		       _nStarAcquired = value;
		       
		    }
		    get
		    {
		        return _nStarAcquired;
		    }
		}
		
		
		
		public int TotalStar
		{
		    set
		    {
		       _TotalStar = value;
		       
		    }
		    get
		    {
		        return _TotalStar;
		    }
		}
		
    }
}
