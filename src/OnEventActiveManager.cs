/*
 * On Awake, gathers every loaded OnEventComponentBase, inactive ones included, and calls Active on
 * each; Update does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using MatchThree;
using UnityEngine;

public class OnEventActiveManager : MonoBehaviour
{
    public List<OnEventComponentBase> OnEventComponents;

    private void Awake()
    {
        // Overwrites any list assigned in the Inspector.
        OnEventComponents = Resources.FindObjectsOfTypeAll<OnEventComponentBase>().ToList();
        foreach (var component in OnEventComponents)
        {
            component.Active();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
