/*
 * Sets this object's Image sprite to onIcon or offIcon from the sibling Toggle's isOn, once in
 * Start and on every change.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(Image))]
[RequireComponent (typeof(Toggle))]
public class ToggleButtonIcon : MonoBehaviour
{
	public Sprite onIcon;
	public Sprite offIcon;
	
	Toggle toggleButton;
	
	void Start ()
	{
		toggleButton = GetComponent<Toggle>();
		toggleButton.onValueChanged.AddListener(Click);
		SetIcon();
	}
	
	public void Click(bool newValue)
	{
		// The passed value is unused; SetIcon reads isOn instead.
		SetIcon();
	} 
	
	void SetIcon ()
	{
		if (toggleButton.isOn) {
			GetComponent<Image>().sprite = onIcon;
		} 
		else {
			GetComponent<Image>().sprite = offIcon;
		}
	}
}
