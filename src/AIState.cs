/// <summary>
/// Lists three states; None, listed first, is the enum's default value.
/// </summary>
public enum AIState { None, Idle, Play }
