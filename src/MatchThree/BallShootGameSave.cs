using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// Keeps the stats in PlayerPrefs under PlayerPrefKey, as "Field=value" pairs separated by ';'.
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
            if (!PlayerPrefs.HasKey(PlayerPrefKey))
            {
                BaseStats = null;
                return;
            }
            var stats = new BallShootGameSaveStats();
            foreach (var pair in PlayerPrefs.GetString(PlayerPrefKey).Split(';'))
            {
                var at = pair.IndexOf('=');
                if (at <= 0) continue;
                var field = typeof(BallShootGameSaveStats).GetField(pair.Substring(0, at), BindingFlags.Public | BindingFlags.Instance);
                if (field == null) continue;
                field.SetValue(stats, Convert.ChangeType(pair.Substring(at + 1), field.FieldType, CultureInfo.InvariantCulture));
            }
            BaseStats = stats;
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
            var text = new StringBuilder();
            foreach (var field in BaseStats.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (text.Length > 0) text.Append(';');
                text.Append(field.Name).Append('=').Append(Convert.ToString(field.GetValue(BaseStats), CultureInfo.InvariantCulture));
            }
            PlayerPrefs.SetString(PlayerPrefKey, text.ToString());
        }

        public override void Delete()
        {
            PlayerPrefs.DeleteKey(PlayerPrefKey);
            BaseStats = null;
        }
    }
}
