using UnityEngine;

namespace MatchThree
{
    public abstract class GameSaveBase 
    {
        public string PlayerPrefKey;
        public LevelBase Level;
        public GameSaveStatsBase BaseStats;

        public abstract void Load();
        public abstract void Save(bool includeLevel = false);
        public abstract void Delete();

        protected GameSaveBase(string playerPrefKey)
        {
            PlayerPrefKey = playerPrefKey;
        }

        /// <summary>
        /// True exactly when BaseStats is set; subclasses may redefine this.
        /// </summary>
        public virtual bool Exist
        {
            get
            {
                return !(BaseStats == null);
            }
        }
    }
}
