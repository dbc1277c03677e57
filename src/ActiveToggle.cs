using UnityEngine;
using UnityEngine.UI;

public class ActiveToggle : MonoBehaviour
{
	public GameObject _Active;
	public GameObject _Inactive;
	
	private Toggle toggle;
	private ColorBlock startColor;
	public ColorBlock InactiveColorBlock = new ColorBlock
	{
		normalColor = new Color32(180,180,180,255),
		highlightedColor = new Color32(150,150,150,255),
		pressedColor = new Color32(100,100,100,255),
	};
	
	/// <summary>
	/// Needs a Toggle here; its authored colors are kept for the on state. The direct call syncs
	/// the children with the starting isOn, since the listener fires only on changes.
	/// </summary>
	private void Awake()
	{
		toggle = GetComponent<Toggle>();
		startColor = toggle.colors;
		toggle.onValueChanged.AddListener(Active);
		Active(toggle.isOn);
	}
	
	private void Active(bool active)
	{
		// Exactly one of the two objects is shown.
		_Active.SetActive(active);
		_Inactive.SetActive(!active);
		
		if (active) {
			toggle.colors = startColor;
		}
		else {
			toggle.colors = InactiveColorBlock;
		}
	}
}
