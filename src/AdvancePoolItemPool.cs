using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One pool of AdvancedPoolManager: items made from Prefab are kept in Items under Container and
/// found by Key.
/// </summary>
[Serializable]
public class AdvancePoolItemPool
{
    public string Key;
    public AdvancedPoolItem Prefab;
    public List<AdvancedPoolItem> Items = new List<AdvancedPoolItem>();
    public Transform Container;
}
