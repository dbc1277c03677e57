using UnityEngine;

public class CustomQuit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CustomApplicationQuit()
	{

		#if UNITY_ANDROID
		using(var cls= new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
		{
			var act = cls.GetStatic<AndroidJavaObject> ("currentActivity");
			act.Call<bool> ("moveTaskToBack", true);
		}
		#endif
	}
}
