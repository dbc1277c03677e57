/*
 * Shows IsOn or IsOff to mirror a sibling Toggle, but only on changes: Awake registers the
 * listener without applying the starting state.
 */
using UnityEngine;
using UnityEngine.UI;

public class uFrameToggle : MonoBehaviour {
  public Image IsOn;
  public Image IsOff;

  private Toggle toggle;

  // Use this for initialization
  void Awake() {
    toggle = GetComponent<Toggle>();
    toggle.onValueChanged.AddListener(valueChanged);
  }

  public void valueChanged(bool value) {
    IsOn.gameObject.SetActive(value);
    IsOff.gameObject.SetActive(!value);
  }
}
