/*
 * Pooled image effect. Spawn may run Anim in and then out through a UniRx coroutine. The item
 * despawns either after DespawnAfter seconds (Auto) or when that coroutine completes (AnimOut).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

 public class ImagePoolItem : AdvancedPoolItem {
	public GAui Anim;
	public Image MainImage;
	public List<Sprite> Sprites;
	public List<Image> Images;
	
	public override void Init(){
		base.Init();
	}

	public override void Spawn(){
		base.Spawn();
		if (Anim != null) {
			// Subscribe starts the coroutine; OnAnimComplete gets one Unit when it finishes.
			Observable.FromCoroutine(DoAnim).Subscribe(OnAnimComplete);
		}
		if (DespawnType == AdvancedPoolItemDespawnType.Auto) {
			Invoke ("Despawn", DespawnAfter);
		}
		else if(DespawnType == AdvancedPoolItemDespawnType.AnimOut){
			// With AnimOut and no Anim, only a log is written and nothing schedules the despawn.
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
		// Resetting and activating first lets a reused item replay from the start.
		Anim.Reset();
		Anim.gameObject.SetActive(true);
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
		base.Despawn();
	}
}
