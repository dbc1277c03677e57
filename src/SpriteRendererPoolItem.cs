/*
 * Pooled sprite that fades and shrinks to zero with DOTween. Init records the starting color and
 * scale. Spawn restores them, then tweens alpha and scale to zero over FadeOut and ScaleOut
 * seconds. Only Auto despawns the item; AnimOut just logs.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using DG.Tweening;

 public class SpriteRendererPoolItem : AdvancedPoolItem {
	public SpriteRenderer Renderer;
	public List<Sprite> Sprites;
	public float FadeOut;
	public float ScaleOut;
	private Color _initColor;
	private Vector3 _initScale;
	
	public override void Init(){
		base.Init();
		_initColor = Renderer.color;
		_initScale = Renderer.transform.localScale;
	}

	public override void Spawn(){
		base.Spawn();
		// A reused instance still holds the last spawn's zero alpha and scale, so both are
		// restored before tweening.
		Renderer.color = _initColor;
		Renderer.transform.localScale = _initScale;
		// A duration of 0 goes straight to the end value.
		Renderer.DOFade(0f, FadeOut);
		Renderer.transform.DOScale (0f, ScaleOut);
		if (DespawnType == AdvancedPoolItemDespawnType.Auto) {
			Invoke ("Despawn", DespawnAfter);
		}
		else if(DespawnType == AdvancedPoolItemDespawnType.AnimOut){
			Debug.Log("Error : " + DespawnType + " but Anim is Null");
		}
	}

	private void OnAnimComplete (Unit unit){
		if (DespawnType == AdvancedPoolItemDespawnType.AnimOut) {
			Despawn();
		}
	}

	public override void Despawn(){
		base.Despawn();
	}
}
