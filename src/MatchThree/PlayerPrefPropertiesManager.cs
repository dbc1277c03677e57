/*
 * Keeps one property object per configured PlayerPrefs key, grouped by value type, and saves
 * values back under the same key. Awake fills the four dictionaries from the inspector-edited item
 * lists. It reads each stored value, falling back to the item's default, and subscribes a handler
 * that writes each received value to storage. The Get*Property methods then hand those shared
 * objects out by key. They only find anything after Awake has run.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;

using uFrame.IOC;
using UniRx;
using UnityEngine.UI;

namespace MatchThree
{
    public class PlayerPrefPropertiesManager : MonoBehaviour
    {
        /// <summary>
        /// Static handle set in Awake; if several managers exist, the one whose Awake ran last is
        /// used.
        /// </summary>
        public static PlayerPrefPropertiesManager Instance;

        public bool DeleteAllOnStart;

        /// <summary>
        /// Awake reads these lists once, so entries added later get no property.
        /// </summary>
        public List<PlayerPrefsBooleanItem> BooleanItems = new List<PlayerPrefsBooleanItem>();
        public List<PlayerPrefsIntegerItem> IntegerItems = new List<PlayerPrefsIntegerItem>();
        public List<PlayerPrefsFloatItem> FloatItems = new List<PlayerPrefsFloatItem>();
        public List<PlayerPrefsStringItem> StringItems = new List<PlayerPrefsStringItem>();

        private Dictionary<string, P<bool>> BooleanProperties = new Dictionary<string, P<bool>>();
        private Dictionary<string, P<int>> IntergerProperties = new Dictionary<string, P<int>>();
        private Dictionary<string, P<float>> FloatProperties = new Dictionary<string, P<float>>();
        private Dictionary<string, P<string>> StringProperties = new Dictionary<string, P<string>>();

        /// <summary>
        /// A duplicate key within one list makes Dictionary.Add throw, which stops the remaining
        /// lists from loading. In each block the stored value is assigned before the save handler
        /// is subscribed.
        /// </summary>
        void Awake()
        {
            Instance = this;

            foreach(var item in BooleanItems)
            { 
                P<bool> prop = new P<bool>();
                prop.Value = PlayerPrefsX.GetBool(item.Key, item.Default);
                prop.Subscribe(value => { PlayerPrefsX.SetBool(item.Key, value); });
                BooleanProperties.Add(item.Key, prop);
            }

            foreach(var item in IntegerItems)
            { 
                P<int> prop = new P<int>();
                prop.Value = PlayerPrefs.GetInt(item.Key, item.Default);
                prop.Subscribe(value => { PlayerPrefs.SetInt(item.Key, value); });
                IntergerProperties.Add(item.Key, prop);
            }

            foreach(var item in FloatItems)
            { 
                P<float> prop = new P<float>();
                prop.Value = PlayerPrefs.GetFloat(item.Key, item.Default);
                prop.Subscribe(value => { PlayerPrefs.SetFloat(item.Key, value); });
                FloatProperties.Add(item.Key, prop);
            }

            foreach(var item in StringItems)
            { 
                P<string> prop = new P<string>();
                prop.Value = PlayerPrefs.GetString(item.Key, item.Default);
                prop.Subscribe(value => { PlayerPrefs.SetString(item.Key, value); });
                StringProperties.Add(item.Key, prop);
            }
        }

        /// <summary>
        /// Returns the same object on every call for a key, so all holders share it. Logs and
        /// returns null when Instance is unset or the key was not configured.
        /// </summary>
        public P<bool> GetBooleanProperty(string key)
        {
            if(Instance == null)
                Debug.LogError("PlayerPrefPropertiesManager Instance has not been set yet");
            else
            if(!BooleanProperties.ContainsKey(key))
                Debug.LogError("BooleanProperties doesn't contain : " + key);
            else
                return BooleanProperties[key];
            
            return null;
        }

        /// <summary>
        /// Same lookup as the boolean getter, against the integer dictionary.
        /// </summary>
        public P<int> GetIntegerProperty(string key)
        {
            if(Instance == null)
                Debug.LogError("PlayerPrefPropertiesManager Instance has not been set yet");
            else
            if(!IntergerProperties.ContainsKey(key))
                Debug.LogError("BooleanProperties doesn't contain : " + key);
            else
                return IntergerProperties[key];
            
            return null;
        }

        public P<float> GetFloatProperty(string key)
        {
            if(Instance == null)
                Debug.LogError("PlayerPrefPropertiesManager Instance has not been set yet");
            else
            if(!FloatProperties.ContainsKey(key))
                Debug.LogError("BooleanProperties doesn't contain : " + key);
            else
                return FloatProperties[key];
            
            return null;
        }

        public P<string> GetStringProperty(string key)
        {
            if(Instance == null)
                Debug.LogError("PlayerPrefPropertiesManager Instance has not been set yet");
            else
            if(!StringProperties.ContainsKey(key))
                Debug.LogError("BooleanProperties doesn't contain : " + key);
            else
                return StringProperties[key];
            
            return null;
        }
    }

    /// <summary>
    /// Boolean entry configured in the inspector; Awake uses only Key and Default from it.
    /// </summary>
    [Serializable]
    public class PlayerPrefsBooleanItem
    {
        public string Key;
        public P<bool> Property;
        public bool Default;

        /// <summary>
        /// Builds a standalone property loaded from storage that saves each value it receives under
        /// key. Awake does not read this Property.
        /// </summary>
        public PlayerPrefsBooleanItem(string key, bool defaultValue)
        {
            Key = key;
            Default = defaultValue;
            Property = new P<bool>();
            Property.Value = PlayerPrefsX.GetBool(key, defaultValue);
            Property.Subscribe(value => { PlayerPrefsX.SetBool(key, value); });
        }
    }

    /// <summary>
    /// Key plus the fallback PlayerPrefs returns when nothing is stored; the float and string items
    /// follow the same shape.
    /// </summary>
    [Serializable]
    public class PlayerPrefsIntegerItem
    {
        public string Key;
        public int Default;
    }

    [Serializable]
    public class PlayerPrefsFloatItem
    {
        public string Key;
        public float Default;
    }

    [Serializable]
    public class PlayerPrefsStringItem
    {
        public string Key;
        public string Default;
    }
}
