using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree
{
    /// <summary>
    /// Keeps the most recent log lines, oldest first, and shows them in LogText (or a Text on the
    /// same object) when there is one. Instance is set in Awake.
    /// </summary>
    public class OnScreenDebugLog : MonoBehaviour
    {
        public static OnScreenDebugLog Instance;

        public Text LogText;
        public int MaxLines = 20;

        private readonly List<string> _lines = new List<string>();

        public IList<string> Lines
        {
            get { return _lines; }
        }

        void Awake()
        {
            Instance = this;
            if (LogText == null)
            {
                LogText = GetComponent<Text>();
            }
        }

        /// <summary>
        /// Does nothing until an instance has woken.
        /// </summary>
        public static void AddLog(string message)
        {
            if (Instance == null)
                return;
            Instance.Add(message);
        }

        private void Add(string message)
        {
            _lines.Add(message);
            while (_lines.Count > Mathf.Max(1, MaxLines))
            {
                _lines.RemoveAt(0);
            }
            if (LogText != null)
            {
                LogText.text = string.Join("\n", _lines);
            }
        }
    }
}
