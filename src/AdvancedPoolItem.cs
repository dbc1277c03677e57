using UnityEngine;

/// <summary>
/// An item of an AdvancedPoolManager pool. The manager calls Init once when it makes the item
/// and Spawn on every use, and takes only Ready items for reuse. Despawn hides the item and makes
/// it Ready again, or destroys it when DespawnType is Destroy. With Time the item despawns itself
/// DespawnAfter seconds after each spawn; the subclasses handle Auto and AnimOut, and None or
/// Custom wait for a Despawn call.
/// </summary>
public class AdvancedPoolItem : MonoBehaviour
{
    public AdvancedPoolItemDespawnType DespawnType;
    public float DespawnAfter = 1f;

    public bool Ready { get; protected set; }

    public virtual void Init()
    {
        Ready = false;
    }

    public virtual void Spawn()
    {
        // A despawn left pending from an earlier use must not end this one.
        CancelInvoke("Despawn");
        Ready = false;
        gameObject.SetActive(true);
        if (DespawnType == AdvancedPoolItemDespawnType.Time)
        {
            Invoke("Despawn", DespawnAfter);
        }
    }

    public virtual void Despawn()
    {
        CancelInvoke("Despawn");
        if (DespawnType == AdvancedPoolItemDespawnType.Destroy)
        {
            // A destroyed item stays in the pool list, so it is never marked Ready.
            Destroy(gameObject);
            return;
        }
        gameObject.SetActive(false);
        Ready = true;
    }
}
