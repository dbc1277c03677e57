/*
 * Abstract serializable level data shared by each game type. Subclasses must supply Clone, and the
 * other virtual operations have neutral defaults.
 */
using System.Xml.Serialization;
[System.Serializable]
public abstract class LevelBase
{
	public int TimeLimit;
	public int Award;
	public int TargetScore;
	public abstract LevelBase Clone();
	public virtual LevelBase CloneAndRotate() { return Clone(); }
	public virtual bool Validation() { return true; }
	public virtual LevelBase CloneTo(System.Type cloneType) { return null; }
}
