/*
 * Plays every GAui under this object in or out as one group and lets callers wait on it. AnimIn
 * activates the object before starting MoveIn. AnimOut starts MoveOut and deactivates the object
 * only after no member reports animating. Both poll every 0.05 s.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using UnityEngine.UI;

public class AnimGroup : MonoBehaviour
{
	List<GAui> AnimList = new List<GAui>();
	
	void Awake(){
		// Collected once, and by default without inactive children, so anims added or inactive at
		// Awake are not part of the group.
		AnimList = GetComponentsInChildren<GAui>().ToList();
	}

	public bool IsAnimating(){
		foreach(var gui in AnimList){
			if (gui.IsAnimating ()) {
				return true;
			}
		}
		return false;
	}

	public IEnumerator AnimOut(){
		foreach(var gui in AnimList){
			// Skipped anims are still asked IsAnimating in the wait loop.
			if (gui.gameObject.activeInHierarchy) {
				gui.MoveOut ();
			}
		}
		while (IsAnimating()) {
			yield return new WaitForSeconds (0.05f);
		}
		gameObject.SetActive (false);
		yield return null;
	}

	public IEnumerator AnimIn(){
		gameObject.SetActive (true);
		foreach(var gui in AnimList){
			if (gui.gameObject.activeInHierarchy) {
				gui.MoveIn ();
			}
		}
		while (IsAnimating()) {
			yield return new WaitForSeconds (0.05f);
		}
		yield return null;
	}
}
