/*
 * Loads the scene chosen in sceneName through the GSAppExampleControl instance whenever the Button
 * on this object is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Bellalin {
	[RequireComponent(typeof(Button))]
	public class SceneTransitionsButton : MonoBehaviour {
		public ESceneNames sceneName;
		
		void Start () {
			GetComponent<Button>().onClick.AddListener(ButtonClick);
		}
		
		void ButtonClick()
		{
			GSAppExampleControl.Instance.LoadScene(sceneName);
		}
	}
}
