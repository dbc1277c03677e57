// Stand-in for LeanTween: delayedCall runs the action after that many seconds of game time, on the engine's frame loop.
using System;
using System.Collections;
using UnityEngine;

public static class LeanTween
{
    public static void delayedCall(float delayTime, Action callback) => Engine.StartCoroutine(Delayed(delayTime, callback));

    static IEnumerator Delayed(float delayTime, Action callback)
    {
        yield return new WaitForSeconds(delayTime);
        callback();
    }
}
