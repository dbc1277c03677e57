/*
 * Opens store pages to rate this app or list more apps. ForAMZ picks the Amazon appstore scheme,
 * otherwise the Google Play market scheme or developer page. Instance is assigned in Start, so it
 * stays null until this object's Start has run.
 */
using UnityEngine;
using UnityEngine.Events;

using UnityEngine.UI;


public class AppConfigurationManager : MonoBehaviour 
{
	public static AppConfigurationManager Instance;

	public bool ForAMZ;
	public string PackageName;
	public string IOSAppID;

	public string GooglePlayDeveloperURL = "https://play.google.com/store/apps/developer?id=Example+Studio";
	public string IOSDeveloperURL = "https://itunes.apple.com/developer/example-developer/id0000000000";

	// Use this for initialization
	void Start () {
		Instance = this;
	}

	//Rate us!
	public void RateUs(){
		if (!ForAMZ) {
			Application.OpenURL ("market://details?id=" + PackageName);
		} else {
			Application.OpenURL ("amzn://apps/android?p=" + PackageName);
		}
	}

	//More Game!
	public void MoreGame(){
		if (!ForAMZ) {
			Application.OpenURL (GooglePlayDeveloperURL);
		} else {
			// The Amazon branch has no developer page and opens this package's entry with showAll
			// set.
			Application.OpenURL ("amzn://apps/android?p=" + PackageName +"&showAll=1");
		}
	}

	// Update is called once per frame
	void Update () {
	}
}
