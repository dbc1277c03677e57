/*
 * Spawns pooled UI images, text labels, particle effects and sprite renderers by key. Each spawn
 * method finds the first AdvancePoolItemPool whose Key matches and checks that its prefab's
 * runtime type is exactly the requested item type. It then reuses the first item whose Ready flag
 * is set, or instantiates the prefab under the pool's Container, adds it to Items and calls Init.
 * Finally it calls Spawn, applies that type's settings and places the item. An unknown key or a
 * wrong prefab type logs a message and returns null.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///     This handles the extra script for particle, image and text.
/// </summary>
public class AdvancedPoolManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it stays null until an instance has woken; if several instances exist, the
    /// one that woke last replaces the others.
    /// </summary>
    public static AdvancedPoolManager Instance;
    /// <summary>
    /// Each spawn call searches this list by Key from the start, so with duplicate keys only the
    /// first matching pool is ever used.
    /// </summary>
    public List<AdvancePoolItemPool> Pools;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// A negative spriteIndex keeps the item's current sprite, while an index at or past the end of
    /// item.Sprites throws. The position is applied after Spawn.
    /// </summary>
    public ImagePoolItem SpawnImg(string itemKey, Vector3 position, bool worldPositionStays = false, int spriteIndex = -1)
    {
        var p = Pools.Find(x => x.Key == itemKey);
        if (p == null)
        {
            Debug.Log("Key not found in pool list");
            return null;
        }

        // The type comparison is exact, so a prefab whose component is a subclass of ImagePoolItem
        // is rejected here.
        if (p.Prefab.GetType() != typeof (ImagePoolItem))
        {
            Debug.Log(itemKey + " pool item is not Text");
            return null;
        }

        ImagePoolItem item = null;

        // First-fit linear scan: items earlier in Items are reused before later ones, and the cost
        // grows with the pool size.
        for (int i = 0; i < p.Items.Count; i++)
        {
            if (p.Items[i].Ready)
            {
                item = p.Items[i] as ImagePoolItem;
                break;
            }
        }

        // The pool grows by one whenever no item is Ready and has no upper bound. SetParent with
        // false keeps the prefab's local layout relative to Container, and Init runs only once per
        // created item, before its first Spawn.
        if (item == null)
        {
            item = Instantiate(p.Prefab) as ImagePoolItem;
            item.transform.SetParent(p.Container, false);
            p.Items.Add(item);
            item.Init();
        }

        item.Spawn();

        // For example, spriteIndex 2 assigns Sprites[2] to MainImage; the default -1 skips this
        // step.
        if (spriteIndex >= 0)
        {
            item.MainImage.sprite = item.Sprites[spriteIndex];
        }

        // True sets the world position. False sets the position relative to the item's current
        // parent, which is Container for newly created items.
        if (worldPositionStays)
        {
            item.transform.position = position;
        }
        else
        {
            item.transform.localPosition = position;
        }

        return item;
    }

    /// <summary>
    /// Same flow as the other SpawnImg, but it also writes size to MainImage's RectTransform
    /// sizeDelta after Spawn. sizeDelta equals the rect's size only when its anchors coincide.
    /// </summary>
    public ImagePoolItem SpawnImg(string itemKey, Vector3 position, Vector2 size, bool worldPositionStays = false, int spriteIndex = -1)
    {
        var p = Pools.Find(x => x.Key == itemKey);
        if (p == null)
        {
            Debug.Log("Key not found in pool list");
            return null;
        }

        if (p.Prefab.GetType() != typeof(ImagePoolItem))
        {
            Debug.Log(itemKey + " pool item is not Text");
            return null;
        }

        ImagePoolItem item = null;

        for (int i = 0; i < p.Items.Count; i++)
        {
            if (p.Items[i].Ready)
            {
                item = p.Items[i] as ImagePoolItem;
                break;
            }
        }

        if (item == null)
        {
            item = Instantiate(p.Prefab) as ImagePoolItem;
            item.transform.SetParent(p.Container, false);
            p.Items.Add(item);
            item.Init();
        }

        item.Spawn();

        if (spriteIndex >= 0)
        {
            item.MainImage.sprite = item.Sprites[spriteIndex];
        }

        item.MainImage.rectTransform.sizeDelta = size;

        if (worldPositionStays)
        {
            item.transform.position = position;
        }
        else
        {
            item.transform.localPosition = position;
        }

        return item;
    }

    /// <summary>
    /// The text is set after Spawn and Init, so it is the message that the caller sees.
    /// </summary>
    public TextPoolItem SpawnText(string itemKey, string message, Vector3 position, bool worldPositionStays = false)
    {
        var p = Pools.Find(x => x.Key == itemKey);
        if (p == null)
        {
            Debug.Log(itemKey + "Key not found in pool list");
            return null;
        }

        if (p.Prefab.GetType() != typeof(TextPoolItem))
        {
            Debug.Log(itemKey + " pool item is not Text");
            return null;
        }

        TextPoolItem item = null;

        for (int i = 0; i < p.Items.Count; i++)
        {
            if (p.Items[i].Ready)
            {
                item = p.Items[i] as TextPoolItem;
                break;
            }
        }

        if (item == null)
        {
            item = Instantiate(p.Prefab) as TextPoolItem;
            item.transform.SetParent(p.Container, false);
            p.Items.Add(item);
            item.Init();
        }

        item.Spawn();

        item.SetText(message);

        if (worldPositionStays)
        {
            item.transform.position = position;
        }
        else
        {
            item.transform.localPosition = position;
        }

        return item;
    }

    /// <summary>
    /// Only the RGB channels of color are applied; alpha keeps the item's current value.
    /// </summary>
    public TextPoolItem SpawnText(string itemKey, string message, Vector3 position, Color color, bool worldPositionStays = false)
    {
        var p = Pools.Find(x => x.Key == itemKey);
        if (p == null)
        {
            Debug.Log("Key not found in pool list");
            return null;
        }

        if (p.Prefab.GetType() != typeof(TextPoolItem))
        {
            Debug.Log(itemKey + " pool item is not Text");
            return null;
        }

        TextPoolItem item = null;

        for (int i = 0; i < p.Items.Count; i++)
        {
            if (p.Items[i].Ready)
            {
                item = p.Items[i] as TextPoolItem;
                break;
            }
        }

        if (item == null)
        {
            item = Instantiate(p.Prefab) as TextPoolItem;
            item.transform.SetParent(p.Container, false);
            p.Items.Add(item);
            item.Init();
        }

        item.Spawn();


        item.SetText(message);

        // For example, a color of (1, 0, 0, 0.2) on an item whose current alpha is 0.8 results in
        // (1, 0, 0, 0.8).
        item.SetColor(new Color(color.r,color.g,color.b, item.GetColor().a));

        if (worldPositionStays)
        {
            item.transform.position = position;
        }
        else
        {
            item.transform.localPosition = position;
        }

        return item;
    }

    /// <summary>
    /// Unlike SpawnImg, this method does not read spriteIndex.
    /// </summary>
    public ParticlePoolItem SpawnParticle(string itemKey, Vector3 position, bool worldPositionStays = false, int spriteIndex = -1)
    {
        var p = Pools.Find(x => x.Key == itemKey);
        if (p == null)
        {
            Debug.Log("Key not found in pool list");
            return null;
        }

        if (p.Prefab.GetType() != typeof(ParticlePoolItem))
        {
            Debug.Log(itemKey + " pool item is not Text");
            return null;
        }

        ParticlePoolItem item = null;

        for (int i = 0; i < p.Items.Count; i++)
        {
            if (p.Items[i].Ready)
            {
                item = p.Items[i] as ParticlePoolItem;
                break;
            }
        }

        if (item == null)
        {
            item = Instantiate(p.Prefab) as ParticlePoolItem;
            item.transform.SetParent(p.Container, false);
            p.Items.Add(item);
            item.Init();
        }

        item.Spawn();

        if (worldPositionStays)
        {
            item.transform.position = position;
        }
        else
        {
            item.transform.localPosition = position;
        }

        return item;
    }

    public ParticlePoolItem SpawnParticle(string itemKey, Vector3 position, Color color, bool worldPositionStays = false, int spriteIndex = -1)
    {
        var p = Pools.Find(x => x.Key == itemKey);
        if (p == null)
        {
            Debug.Log("Key not found in pool list");
            return null;
        }

        if (p.Prefab.GetType() != typeof(ParticlePoolItem))
        {
            Debug.Log(itemKey + " pool item is not Text");
            return null;
        }

        ParticlePoolItem item = null;

        for (int i = 0; i < p.Items.Count; i++)
        {
            if (p.Items[i].Ready)
            {
                item = p.Items[i] as ParticlePoolItem;
                break;
            }
        }

        if (item == null)
        {
            item = Instantiate(p.Prefab) as ParticlePoolItem;
            item.transform.SetParent(p.Container, false);
            p.Items.Add(item);
            item.Init();
        }

        // The start color is set before Spawn, unlike the image and text settings, so it is
        // already in place when Spawn runs. main.startColor only affects particles emitted after
        // the change.
        foreach(ParticleSystem particle in item.Particles)
        {
            var main = particle.main;
            main.startColor = color;
        }

        item.Spawn();

        if (worldPositionStays)
        {
            item.transform.position = position;
        }
        else
        {
            item.transform.localPosition = position;
        }

        return item;
    }

    /// <summary>
    /// Requires an exact SpriteRendererPoolItem prefab; a mismatch logs a message and returns null.
    /// </summary>
    public SpriteRendererPoolItem SpawnSpriteRenderer(string itemKey, Vector3 position, bool worldPosition = false, int spriteIndex = -1)
    {
        var p = Pools.Find(x => x.Key == itemKey);
        if (p == null)
        {
            Debug.Log("Key not found in pool list");
            return null;
        }

        if (p.Prefab.GetType() != typeof(SpriteRendererPoolItem))
        {
            Debug.Log(itemKey + " pool item is not Sprite Renderer");
            return null;
        }

        SpriteRendererPoolItem item = null;

        for (int i = 0; i < p.Items.Count; i++)
        {
            if (p.Items[i].Ready)
            {
                item = p.Items[i] as SpriteRendererPoolItem;
                break;
            }
        }

        if (item == null)
        {
            item = Instantiate(p.Prefab) as SpriteRendererPoolItem;
            item.transform.SetParent(p.Container, false);
            p.Items.Add(item);
            item.Init();
        }

        item.Spawn();

        // Here the flag is named worldPosition but has the same meaning: true means world space.
        if (!worldPosition)
        {
            item.transform.localPosition = position;
        }
        else
        {
            item.transform.position = position;
        }

        return item;
    }

    //-------------------level designer tests--------------

    public void TestSpawnText()
    {
        // Editor test hooks with fixed keys; if no pool has that key, each one only logs a
        // message.
        SpawnText("Score", "+100", Vector3.zero);
    }

    public void TestSpawnImg()
    {
        SpawnImg("FxCool", Vector3.zero);
    }

    public void TestSpawnParticle()
    {
        SpawnParticle("Particle", Vector3.zero);
    }
}
