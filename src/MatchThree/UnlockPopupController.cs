using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree
{
    /// <summary>
    /// Fills the CategoryUnlock popup with what a locked category needs, then asks PopupManager
    /// to show it. Instance is set in Awake, so the object must have woken before a locked
    /// category is clicked (PopupManager wakes every popup item at start).
    /// </summary>
    public class UnlockPopupController : MonoBehaviour
    {
        public static UnlockPopupController Instance;

        public Text TxtMessage;
        /// <summary>Shown only for a star requirement.</summary>
        public GameObject StarCondition;
        /// <summary>Shown only when a previous category must be finished.</summary>
        public GameObject PreviousCondition;

        /// <summary>{0} stars needed, {1} stars the player has.</summary>
        public string StarMessage = "Collect {0} stars to unlock this category ({1}/{0})";
        /// <summary>{0} is the name of the category to finish first.</summary>
        public string PreviousMessage = "Finish {0} to unlock this category";

        void Awake()
        {
            Instance = this;
        }

        public void ShowPopup(int nStarCondition, int totalStar)
        {
            Show(string.Format(StarMessage, nStarCondition, totalStar), true);
        }

        public void ShowPopup(string categoryName)
        {
            Show(string.Format(PreviousMessage, categoryName), false);
        }

        private void Show(string message, bool starCondition)
        {
            if (TxtMessage != null)
                TxtMessage.text = message;
            if (StarCondition != null)
                StarCondition.SetActive(starCondition);
            if (PreviousCondition != null)
                PreviousCondition.SetActive(!starCondition);
            PopupManager.Instance.ShowPopup(PopupEnum.CategoryUnlock).Subscribe();
        }
    }
}
