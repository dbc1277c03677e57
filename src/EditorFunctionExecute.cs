/*
 * Invokes an inspector-set event, then toggles the object so its OnDisable/OnEnable hooks run
 * again.
 */
using UnityEngine;
using UnityEngine.Events;

public class EditorFunctionExecute : MonoBehaviour 
{
	public UnityEvent MyEvent;

	public void Execute()
	{
		MyEvent.Invoke ();
		gameObject.SetActive (false);
		gameObject.SetActive (true);
	}
}
