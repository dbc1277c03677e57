/*
 * Drives the pause panel's Animator through its Visible bool whenever Pause is set; reading Pause
 * returns the stored flag.
 */
using UnityEngine;

namespace Bellalin {
public class GameplayUI : MonoBehaviour {
	public GameObject pausePanel;
	
	bool pause;
	public bool Pause {
		get {
			return pause;
		}
		set {
			pause = value;
			if (pause) {
				pausePanel.GetComponent<Animator>().SetBool("Visible", true);
			}
			else {
				pausePanel.GetComponent<Animator>().SetBool("Visible", false);
			}
		}
	}
}
}
