/*
 * Pooled text that SetText and SetColor apply to whichever of Text and TextMeshProUGUI is
 * assigned, or both. Spawn may run Anim in and then out, keeping the subscription in _animRun.
 * Despawn disposes it and resets Anim before the base despawn. The item despawns on a timer (Auto)
 * or when the animation completes (AnimOut).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using TMPro;

 public class TextPoolItem : AdvancedPoolItem {
	public Text Text;
	public TextMeshProUGUI TextMesh;
	public GAui Anim;
	private IDisposable _animRun;
	
	public override void Init(){
		base.Init();
	}

	public override void Spawn(){
		base.Spawn();
		if (Anim != null) {
			// Kept so Despawn can stop this run early.
			_animRun = Observable.FromCoroutine(DoAnim).Subscribe(OnAnimComplete);
		}
		if (DespawnType == AdvancedPoolItemDespawnType.Auto) {
			Invoke ("Despawn", DespawnAfter);
		}
		else if(DespawnType == AdvancedPoolItemDespawnType.AnimOut){
			if(Anim == null){
				Debug.Log("Error : " + DespawnType + " but Anim is Null");
			}
		}
	}

	private void OnAnimComplete (Unit unit){
		if (DespawnType == AdvancedPoolItemDespawnType.AnimOut) {
			Despawn();
		}
	}

	IEnumerator DoAnim(){
		// No Reset here; the Reset in Despawn leaves Anim ready for the next spawn.
		Anim.MoveIn();
		while(Anim.IsAnimating()){
			yield return null;
		}
		Anim.MoveOut();
		while(Anim.IsAnimating()){
			yield return null;
		}
	}

	public override void Despawn(){
		// Stops this use's animation, so it cannot drive or despawn the item's next use.
		if (_animRun != null) {
			_animRun.Dispose();
		}
		if (Anim != null) {
			Anim.Reset ();
		}
		base.Despawn();
	}

	public void SetText (string message){
		if (Text != null) {
			Text.text = message;
		}
		if (TextMesh != null) {
			TextMesh.text = message;
		}
	} 

	public void SetColor(Color color){
		if (Text != null) {
			Text.color = color;
		}
		if (TextMesh != null) {
			TextMesh.color = color;
		}
	}

	/// <summary>
	/// Prefers the Text color when both are set and falls back to white when neither is.
	/// </summary>
	public Color GetColor(){
		if (Text != null) {
			return Text.color;
		}
		if (TextMesh != null) {
			return TextMesh.color;
		}
		return UnityEngine.Color.white;
	}
}
