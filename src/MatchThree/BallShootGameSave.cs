using UnityEngine;
using uFrame.Serialization;

namespace MatchThree
{
    /// <summary>
    /// Keeps the stats in PlayerPrefs under PlayerPrefKey, written through an ISerializerStream.
    /// The level is not written, since it refers to the scene's paths; it stays on the object.
    /// </summary>
    public class BallShootGameSave : BallShootGameSaveBase
    {
        public BallShootGameSave() : this("BallShootGameSave")
        {
        }

        public BallShootGameSave(string key) : base(key)
        {
        }

        /// <summary>
        /// Without a saved entry BaseStats becomes null, so Exist is false.
        /// </summary>
        public override void Load()
        {
            BaseStats = PlayerPrefs.HasKey(PlayerPrefKey)
                ? new JsonStream(PlayerPrefs.GetString(PlayerPrefKey)).DeserializeObject<BallShootGameSaveStats>("Stats")
                : null;
        }

        /// <summary>
        /// Saving without stats removes the entry.
        /// </summary>
        public override void Save(bool includeLevel = false)
        {
            if (BaseStats == null)
            {
                PlayerPrefs.DeleteKey(PlayerPrefKey);
                return;
            }
            var stream = new JsonStream();
            stream.SerializeObject("Stats", BaseStats);
            PlayerPrefs.SetString(PlayerPrefKey, stream.Save());
        }

        public override void Delete()
        {
            PlayerPrefs.DeleteKey(PlayerPrefKey);
            BaseStats = null;
        }
    }
}
