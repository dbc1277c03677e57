/*
 * Abstract Unity component for a level category. It holds the category's name, description, unlock
 * rules and star condition, and each concrete category implements the level operations over its
 * own list.
 */
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine;

[System.Serializable]
public abstract class CategoryBase : MonoBehaviour
{
    public string CategoryName;
    public string CategoryDescription;
    public CategoryUnlockCondition UnlockCondition;
    public LevelInCategoryUnlockCondition LevelUnlockCondition;
    public int nStarCondition;
    public abstract void AddLevel(LevelBase level);
    public abstract void RemoveLevel(LevelBase level);
    public abstract void RemoveAt(int index);
    public abstract void SaveLevel(int index, LevelBase level);

    /// <summary>
    /// Virtual so that a subclass can expose its typed level list as LevelBase items.
    /// </summary>
    public virtual List<LevelBase> Levels { get; set; }
}
