/*
 * Exposes a ResetPlayerPrefs toggle in the inspector on a MonoBehaviour whose Awake method has an
 * empty body.
 */
using UnityEngine;

namespace MatchThree
{
    public class PlayerPrefsSetup : MonoBehaviour
    {
        [Tooltip("This should always be true unless you need to be removed. If it is false then you wont be able to save any playerprefs")]
        public bool ResetPlayerPrefs;

        private void Awake()
        {
            
        }
    }
}
