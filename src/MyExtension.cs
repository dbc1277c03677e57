using UnityEngine;

/// <summary>
/// Holds no members yet; nothing depends on it.
/// </summary>
public class MyExtension
{
    
}
