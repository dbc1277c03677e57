/*
 * Turns on every object in ActiveObjects and briefly activates each GAui's object so its
 * Anim_Awake and Anim_Start run, then restores each object's earlier active flag. CheckActive does
 * the same activation without the setup calls. It logs an error for the first anim whose object
 * stays inactive in the hierarchy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimActivator : MonoBehaviour
{
    public List<GAui> Anims;
    public List<GameObject> ActiveObjects;

    public void CheckActive()
    {
        var currentStates = new List<bool>();
        for(int i=0;i<Anims.Count;i++){
            currentStates.Add(Anims[i].gameObject.activeSelf);
            Anims[i].gameObject.SetActive(true);
            // activeSelf can be true while activeInHierarchy stays false because a parent is
            // inactive; the loop stops there, so later anims are neither tested nor changed.
            if(Anims[i].gameObject.activeInHierarchy == false){
                Debug.LogError("Anim can't be active : " + Anims[i].gameObject.name);
                break;
            }
        }
        // Restores only the entries recorded so far, which includes the failing one.
        for(int i=0;i<currentStates.Count;i++){
            Anims[i].gameObject.SetActive(currentStates[i]);
        }
        print("AnimActivator is OK");
    }

    void Awake()
    {
        ActiveObjects.ForEach(x=> x.SetActive (true));
        var currentStates = new List<bool>();
        for(int i=0;i<Anims.Count;i++){
            currentStates.Add(Anims[i].gameObject.activeSelf);
            Anims[i].gameObject.SetActive(true);

            Anims[i].Anim_Awake();
            Anims[i].Anim_Start();
        }
        for(int i=0;i<Anims.Count;i++){
            Anims[i].gameObject.SetActive(currentStates[i]);
        }
    }
}
