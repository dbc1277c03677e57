/*
 * Concrete category that keeps DotConnectLevel items in a serialized list and hands them to
 * base-class callers as LevelBase.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using System.Xml.Schema;

public class DotConnectCategory : CategoryBase
{
		public List<DotConnectLevel> DotConnectLevels = new List<DotConnectLevel>();

		/// <summary>
		/// Builds a new list on every read, so changes made to the returned list do not reach
		/// DotConnectLevels.
		/// </summary>
		public override List<LevelBase> Levels {
				get {
						var list = new List<LevelBase> ();
						foreach (var level in DotConnectLevels) {
								list.Add (level);
						}
						return list;
				}
		}
		public override void AddLevel (LevelBase level)
		{
				// The as-cast stores null when the level is not a DotConnectLevel.
				DotConnectLevels.Add (level as DotConnectLevel);
		}

		public override void RemoveAt (int index)
		{
		}

		public override void RemoveLevel (LevelBase level)
		{
		}

		public override void SaveLevel (int index, LevelBase level)
		{
		}
}
