using UnityEngine;
using UnityEngine.UI;

namespace MatchThree
{
    /// <summary>
    /// Shows IsOn while the Toggle on the same object is on and IsOff while it is off. Either image
    /// may be left unset.
    /// </summary>
    public class uToggle : MonoBehaviour
    {
        public Image IsOn;
        public Image IsOff;

        void Awake()
        {
            var toggle = GetComponent<Toggle>();
            if (toggle != null)
            {
                toggle.onValueChanged.AddListener(ValueChanged);
            }
        }

        public void ValueChanged(bool value)
        {
            if (IsOn != null)
                IsOn.gameObject.SetActive(value);
            if (IsOff != null)
                IsOff.gameObject.SetActive(!value);
        }
    }
}
