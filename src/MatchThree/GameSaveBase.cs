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

        /// <summary>
        /// The key given at construction. The group forms below point PlayerPrefKey at the group's
        /// own key (BaseKey_groupId) and then run the forms above.
        /// </summary>
        public string BaseKey { get; private set; }

        public virtual void Load(int groupId) { PlayerPrefKey = BaseKey + "_" + groupId; Load(); }
        public virtual void Save(int groupId, bool includeLevel = false) { PlayerPrefKey = BaseKey + "_" + groupId; if (BaseStats != null) BaseStats.GroupId = groupId; Save(includeLevel); }
        public virtual void Delete(int groupId) { PlayerPrefKey = BaseKey + "_" + groupId; Delete(); }

        protected GameSaveBase(string playerPrefKey)
        {
            PlayerPrefKey = playerPrefKey;
            BaseKey = playerPrefKey;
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
