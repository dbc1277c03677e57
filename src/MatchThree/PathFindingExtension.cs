/*
 * Turns an ordered list of points into tiles whose Mask ORs the directions toward the previous and
 * next points, so the end tiles carry one direction and a single-point path gets NONE.
 */
using UnityEngine;
using System.Collections.Generic;


namespace MatchThree
{
    public static class PathFindingExtension
    {
        public static List<PathTile> GetPathTiles(this List<Point> Path)
        {
            List<PathTile> Tiles = new List<PathTile>();
            for (int i = 0; i < Path.Count; i++)
            {
                PathTile tile = new PathTile() { Point = Path[i] };

                PointDirection direction = PointDirection.NONE;

                if (i > 0) direction |= Point.GetDirection(Path[i], Path[i - 1]);
                if (i < Path.Count - 1) direction |= Point.GetDirection(Path[i], Path[i + 1]);

                // The combined direction is narrowed to byte before being stored in the int field.
                tile.Mask = (byte)direction;

                Tiles.Add(tile);
            }

            return Tiles;
        }


    }
}
