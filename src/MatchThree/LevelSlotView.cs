using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree
{
    /// <summary>
    /// One level slot of the level-select pages: shows the object of its state (Locked, Unlocked,
    /// Passed, Indicated) and sends LevelSelect when its button is clicked. A locked slot's button
    /// is not interactable. Stars, level number and visibility are bound by binding components
    /// on the slot (nStar, LevelId, Active).
    /// </summary>
    public class LevelSlotView : LevelSlotViewBase
    {
        public GameObject Locked;
        public GameObject Unlocked;
        public GameObject Passed;
        public GameObject Indicated;
        private Button _thisButton;

        public override void Bind()
        {
            base.Bind();

            // The Button must sit on this same GameObject.
            _thisButton = GetComponent<Button>();
            this.BindButtonToHandler(_thisButton, () => ExecuteLevelSelect());

            this.BindProperty(LevelSlot.StateProperty, state =>
            {
                if (Locked != null) Locked.SetActive(state == LevelSlotState.Locked);
                if (Unlocked != null) Unlocked.SetActive(state == LevelSlotState.Unlocked);
                if (Passed != null) Passed.SetActive(state == LevelSlotState.Passed);
                if (Indicated != null) Indicated.SetActive(state == LevelSlotState.Indicated);
                _thisButton.interactable = state != LevelSlotState.Locked;
            });
        }
    }
}
