/*
 * Shows one of two objects and a matching background sprite for the sibling Toggle's state, on
 * each change and once in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActiveToggle2 : MonoBehaviour
{
	public Image Background;
	public GameObject _IsOn;
	public GameObject _IsOff;
	
	public Sprite IsOn_Bg;
	public Sprite IsOff_Bg;
	
	private Toggle toggle;
	
	private void Awake()
	{
		toggle = GetComponent<Toggle>();
		toggle.onValueChanged.AddListener(Active);
		// The listener fires only on changes, so this applies the start state.
		Active(toggle.isOn);
	}
	
	private void Active(bool IsOn)
	{
		_IsOn.SetActive(IsOn);
		_IsOff.SetActive(!IsOn);
		
		if (IsOn) {
			Background.sprite = IsOn_Bg;
		}
		else {
			Background.sprite = IsOff_Bg;
		}
	}
}
