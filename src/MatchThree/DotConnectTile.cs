/*
 * Serializable data for one dot-connect tile (type, color, bridge color, bitmask, which starts at
 * zero) and for a path stored as integer points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    [Serializable]
    public class DotConnectTile
    {
        public DotConnectTileType TileType =  DotConnectTileType.Base;
        public int Color;

        public int BridgeColor;
        public int Bitmask = 0;
    }

    [Serializable]
    public class DotConnectPath
    {
        public List<int> Points = new List<int>();
    }
}
