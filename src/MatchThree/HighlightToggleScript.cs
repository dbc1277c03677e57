/*
 * Highlights a Toggle's image when it is on, turning it white and tweening its scale to 1.1, then
 * dims it and shrinks it back when off, invoking myEvent only on a switch to on.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace MatchThree {
	
	public class HighlightToggleScript : MonoBehaviour
	{
		public UnityEngine.Events.UnityEvent myEvent;
		public Image Target;
		public Color InactiveColor = new Color32(175,175,175,255);
		
		Toggle toggle;
		bool last;
		
		private void Awake()
		{
			toggle = GetComponent<Toggle>();
			
			if (Target == null) Target = GetComponent<Image>();
			
			toggle.onValueChanged.AddListener(Reactive);
			// last records the state so that Reactive ignores calls reporting no change; Awake
			// applies the on look without invoking myEvent.
			last = toggle.isOn;
			if (toggle.isOn)
			{
				Target.color = Color.white;
				GetComponent<RectTransform>().DOScale(new Vector3(1.1f,1.1f,1.1f),0.2f);				
			}
		}
		
		private void Reactive(bool IsOn)
		{
			if (IsOn != last)
			{
				last = IsOn;
				if (IsOn)
				{
					myEvent.Invoke();
					Target.color = Color.white;
					GetComponent<RectTransform>().DOScale(new Vector3(1.1f,1.1f,1.1f),0.2f);
				}
				else
				{
					Target.color = InactiveColor;
					GetComponent<RectTransform>().DOScale(Vector3.one,0.2f);
				}
			}			
		}
	}
}
