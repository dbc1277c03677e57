// Stand-in for GSAppExampleControl (GUI Animator's demo scene switcher): a self-creating singleton that loads a scene by
// the enum value's name. It takes System.Enum because the game's ESceneNames lives in the game assembly.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GSAppExampleControl : MonoBehaviour
{
    static GSAppExampleControl _instance;

    public static GSAppExampleControl Instance
    {
        get
        {
            if (_instance == null) _instance = FindObjectOfType<GSAppExampleControl>();
            if (_instance == null) _instance = new GameObject("GSAppExampleControl").AddComponent<GSAppExampleControl>();
            return _instance;
        }
    }

    void Awake()
    {
        if (_instance == null) _instance = this;
    }

    public void LoadScene(Enum sceneName) => SceneManager.LoadScene(sceneName.ToString());
}
