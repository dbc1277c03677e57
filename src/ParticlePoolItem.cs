/*
 * Pooled particle effect. Init collects the particle systems and sets DespawnAfter to the first
 * one's duration. Spawn plays them all, may run Anim in and then out, and despawns on a timer
 * (Auto) or when the animation completes (AnimOut).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

 public class ParticlePoolItem : AdvancedPoolItem {
	public GAui Anim;
	public List<ParticleSystem> Particles;
	public List<Sprite> Sprites;

	public override void Init(){
		base.Init();
		Load();
		// Needs at least one ParticleSystem, or indexing the empty list throws; durations of the
		// rest are ignored.
		DespawnAfter = Particles[0].main.duration;
	}

	public void Load(){
		// Includes this object's own ParticleSystem and leaves out inactive children.
		Particles = GetComponentsInChildren<ParticleSystem>().ToList();
	}
	
	public override void Spawn(){
		base.Spawn();
		Particles.ForEach(x=>x.Play());
		if (Anim != null) {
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
