/*
 * Places pooled marker objects along a path. GuideLine reparameterizes the point list and turns
 * every marker off, then hands out markers one by one, each with a fraction t along the path. Each
 * GuidLineItem keeps its t and asks its parent GuideLine for the world position.
 */
using UnityEngine;
using System.Collections.Generic;
public class GuidLineItem : MonoBehaviour
{
    public float Interval;

    public GuideLine Parent { get; set; }

    public void SetGuidLine(GuideLine guideLine)
    {
        Parent = guideLine;
    }

    public void SetPos()
    {
        // Needs Parent to be set first; GetAnItem sets it on every marker it hands out.
        transform.position = Parent.GetPos(Interval);

    }

    public void SetPos(float interval)
    {
        Interval = interval;
        transform.position = Parent.GetPos(Interval);
    }
}

public class GuideLine : MonoBehaviour
{

    public GuidLineItem ItemPrefab;
    public List<GuidLineItem> Items;
    public Transform ItemsParent;
    public float ItemSize;
    public float ItemDistance;
    private float _intervalDistance;

    private readonly ReparamaterizedPath _reparamaterizedPath = new ReparamaterizedPath();
    public void DrawLine(List<Vector3> path)
    {
        TurnOff();

        _reparamaterizedPath.Init(path);
        // This is the step in t per marker: ItemDistance 2 on a path of length 10 gives 0.2.
        _intervalDistance = ItemDistance / _reparamaterizedPath.Length;

        var  t = 0f;
        while (t <= 1)
        {
            // t grows before each marker is placed, so no marker sits at 0. With a step of 0.2
            // they land near 0.2, 0.4 and so on up to 1.0, and because the check comes first, the
            // last t can exceed 1 by up to one step.
            t += _intervalDistance;
            var item = GetAnItem();
            item.SetPos(t);
        }

    }
    

    public void DrawLine(List<Vector3> path, float ballSize)
    {
        TurnOff();

        _reparamaterizedPath.Init(path);
        _intervalDistance = ItemDistance/ _reparamaterizedPath.Length;

        var t = 0f;
        while (t <= 1)
        {
            t += _intervalDistance;
            var item = GetAnItem();
            item.SetPos(t);
        }

    }

    public Vector3 GetPos(float t)
    {
        return _reparamaterizedPath == null ? Vector3.zero : _reparamaterizedPath.GetPos(t);
    }

    public void TurnOff()
    {
        foreach (var guidLineItem in Items)
            guidLineItem.gameObject.SetActive(false);
    }


    /// <summary>
    /// Takes the first inactive marker in Items and resets its Interval and Parent. Only when all
    /// markers are active is a new one instantiated under ItemsParent, keeping its local transform,
    /// and added to Items.
    /// </summary>
    GuidLineItem GetAnItem()
    {
        for (var i = 0; i < Items.Count; i++)
        {
            if (Items[i].gameObject.activeSelf) continue;
            Items[i].gameObject.SetActive(true);
            Items[i].Interval = 0;
            Items[i].Parent = this;
            return Items[i];
        }

        var newItem = Instantiate(ItemPrefab);
        newItem.transform.SetParent(ItemsParent, false);
        newItem.Interval = 0;
        newItem.Parent = this;
        Items.Add(newItem);
        return newItem;

    }
}
