/// <summary>
/// Two enums: five pool item kinds and six despawn modes, numbered from zero.
/// </summary>
public enum AdvancedPoolItemType { Text, Image, Particle, Anim, SpriteRenderer }
public enum AdvancedPoolItemDespawnType {
    Time, AnimOut, Destroy, None, Custom, Auto
}
