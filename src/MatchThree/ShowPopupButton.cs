/*
 * Shows the popup set in popUpEnum when clicked, subscribing so the transition runs;
 * PopupEnum.None closes the current popup instead.
 */
using DG.Tweening;
using RSG;
using UniRx;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace MatchThree
{
    public class ShowPopupButton : uFrameComponent, IPointerClickHandler
	{

		public PopupEnum popUpEnum;



		public virtual void OnPointerClick(PointerEventData eventData)
		{
			PopupManager.Instance.ShowPopup (popUpEnum).Subscribe ();
		}
	 
	}
}
