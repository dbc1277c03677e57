/*
 * Holds inspector-assigned optimizers and file names, plus a name-to-sprite dictionary.
 */
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

using UnityEngine.UI;

public class SpriteOptimizerPool : MonoBehaviour
{
    /// <summary>
    /// Awake overwrites this, so the last pool to wake wins.
    /// </summary>
    public static SpriteOptimizerPool Instance;

    private void Awake()
    {
        Instance = this;
    }

    public List<SpriteOptimizer> SpriteOptimizers;

    public List<string> FileNames;

    public Dictionary<string, Sprite> OptimizedSpritePool;

    public void Load()
    {
   
    }
}
