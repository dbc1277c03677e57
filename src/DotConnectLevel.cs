/*
 * Holds one grid puzzle whose cells use a flat row-major index (row * nCols + col), with bridge
 * cells, locked cells and solution paths kept as index lists. GetFinishTileMap draws the solved
 * board from the stored paths, while GetTileMapAt draws only the path roots plus the paths the
 * player has drawn. Both use GetBitmask to mark which neighbours each cell links to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;
using MatchThree;


[Serializable]
public class DotConnectLevel : LevelBase
{
	public int nCols;
	public int nRows;
	public List<int> BridgePoints = new List<int>();
	public List<int> LockedPoints = new List<int>();
	public List<DotConnectPath> Paths = new List<DotConnectPath>();
	/// <summary>
	/// Copies TimeLimit, the grid size and each point list into new lists, so editing the clone
	/// leaves this level untouched; Award and TargetScore are not copied.
	/// </summary>
	public override LevelBase Clone()
	{
		var newLevel = new DotConnectLevel();
		newLevel.TimeLimit = TimeLimit;
		newLevel.nCols = nCols;
		newLevel.nRows = nRows;
		newLevel.BridgePoints = new List<int>(BridgePoints);
		newLevel.LockedPoints = new List<int>(LockedPoints);
		newLevel.Paths = new List<DotConnectPath>();
		foreach (var path in Paths)
		{
			var newPath = new DotConnectPath();
			newPath.Points = new List<int>(path.Points);
			newLevel.Paths.Add(newPath);
		}
		return newLevel;
	}
	public override LevelBase CloneAndRotate()
	{
		return Clone();
	}

	public Point ConvertToPoint(int index)
	{
		// Integer division already floors, so CeilToInt changes nothing; with nCols 5, index 7
		// gives row 1 and column 2.
		return new Point(Mathf.CeilToInt(index / nCols), index % nCols);
	}

	public int ConvertToIndex(Point point)
	{
		return point.Row * nCols + point.Col;
	}

	public int ConvertToIndex(int col, int row)
	{
		return row * nCols + col;
	}

	public bool MapFinish()
	{
		return true;
	}

	/// <summary>
	/// The tilemap mean the shape of level, this function will return map finish
	/// </summary>
	public DotConnectTile[] GetFinishTileMap()
	{
		var tilemap = new DotConnectTile[(nCols) * (nRows)];
		for (int i = 0; i < tilemap.Length; i++)
		{
			tilemap[i] = new DotConnectTile();
		}

		foreach (var point in LockedPoints)
		{
			tilemap[point].TileType = DotConnectTileType.Lock;
		}

		foreach (var point in BridgePoints)
		{
			tilemap[point].TileType = DotConnectTileType.Bridge;
		}

		for (int i = 0; i < Paths.Count; i++)
		{
			for (int j = 0; j < Paths[i].Points.Count; j++)
			{
				var thisIndex = Paths[i].Points[j];

				// The first point of a path is always a root; the last point is a root only when
				// it is not a bridge cell.
				if (j == 0 || (j == Paths[i].Points.Count - 1
					&& tilemap[thisIndex].TileType != DotConnectTileType.Bridge))
					tilemap[thisIndex].TileType = DotConnectTileType.Root;

				// Each cell ORs in one bit per neighbour on its path: end points get one bit,
				// inner points get two, and a lone point gets none.
				if (j == 0)
				{
					if (Paths[i].Points.Count == 1)
						tilemap[thisIndex].Bitmask |= 0;
					else
						tilemap[thisIndex].Bitmask |= GetBitmask(thisIndex, Paths[i].Points[j + 1]);
				}
				else if (j == Paths[i].Points.Count - 1)
					tilemap[thisIndex].Bitmask |= GetBitmask(thisIndex, Paths[i].Points[j - 1]);
				else
				{
					var a = GetBitmask(thisIndex, Paths[i].Points[j - 1]);
					var b = GetBitmask(thisIndex, Paths[i].Points[j + 1]);
					tilemap[thisIndex].Bitmask |= a | b;
				}

				if (BridgePoints.IndexOf(thisIndex) == -1)
					tilemap[thisIndex].Color = i;
				else
				{
					// Mask 5 covers up and down, so a vertical pass over a bridge fills Color and
					// a horizontal pass fills BridgeColor.
					var onAxis = ((GetBitmask(thisIndex, Paths[i].Points[j - 1]) & 5) != 0);
					if (onAxis)
						tilemap[thisIndex].Color = i;
					else
						tilemap[thisIndex].BridgeColor = i;
				}
			}
		}
		return tilemap;
	}

	/// <summary>
	/// Check if exist the path with stPoint and endPoint
	/// </summary>
	public int GetColorOfPath(List<int> path)
	{
		foreach (var p in Paths)
		{
			// Matches when either end of a configured path lies anywhere in the given list, and
			// returns the first such path's index, or -1 if there is none.
			if (path.IndexOf(p.Points.First()) >= 0 || path.IndexOf(p.Points.Last()) >= 0)
				return Paths.IndexOf(p);
		}
		return -1;
	}

	/// <summary>
	/// The return DotConnectTile[] mean the tilemap : indicator color, root, lock...
	/// </summary>
	/// <param name="currentPaths"></param>
	/// <returns></returns>
	public DotConnectTile[] GetTileMapAt(List<DotConnectPath> currentPaths)
	{
		DotConnectTile[] tilemap = new DotConnectTile[(nCols) * (nRows)];
		for (int i = 0; i < tilemap.Length; i++)
		{
			tilemap[i] = new DotConnectTile();
		}

		//Lock Tile process
		foreach (var point in LockedPoints)
		{
			tilemap[point].TileType = DotConnectTileType.Lock;
		}

		foreach (var point in BridgePoints)
		{
			tilemap[point].TileType = DotConnectTileType.Bridge;
		}
		foreach (var path in Paths)
		{
			// Roots are coloured with their path index before the drawn paths are laid over them.
			tilemap[path.Points.First()].TileType = DotConnectTileType.Root;
			tilemap[path.Points.Last()].TileType = DotConnectTileType.Root;

			tilemap[path.Points.First()].Color = Paths.IndexOf(path);
			tilemap[path.Points.Last()].Color = Paths.IndexOf(path);
		}
		if (currentPaths != null)
		{
			foreach (var path in currentPaths)
			{
				// A drawn path takes the colour already on its first tile, so a path begun on a
				// root gets that root's path index.
				var color = tilemap[path.Points.First()].Color;
				for (int j = 0; j < path.Points.Count; j++)
				{
					var thisIndex = path.Points[j];
					var haveBridge = BridgePoints.IndexOf(thisIndex) >= 0;

					// Mask 10 covers left and right, so a horizontal step onto a bridge sets
					// BridgeColor, and any other step sets Color.
					if (haveBridge && (GetBitmask(thisIndex, path.Points[j - 1]) & 10) != 0)
						tilemap[thisIndex].BridgeColor = color;
					else
						tilemap[thisIndex].Color = color;

					var previousBitmask = j > 0 ? GetBitmask(thisIndex, path.Points[j - 1]) : 0;
					var nextBitmask = j < path.Points.Count - 1 ? GetBitmask(thisIndex, path.Points[j + 1]) : 0;
					tilemap[thisIndex].Bitmask |= previousBitmask | nextBitmask;
				}
			}
		}

		return tilemap;
	}

	public int GetBitmask(int point1, int point2)
	{
		var coord = ConvertToPoint(point2) - ConvertToPoint(point1);
		// Bit 0 means one row up, bit 1 one column right, bit 2 one row down and bit 3 one column
		// left; any other offset gives 0. With nCols 5, going from 7 to 2 gives 1.
		var bitmask = System.Convert.ToInt32(coord.Col == 0 && coord.Row == -1) << 0 |
			System.Convert.ToInt32(coord.Col == 1 && coord.Row == 0) << 1 |
			System.Convert.ToInt32(coord.Col == 0 && coord.Row == 1) << 2 |
			System.Convert.ToInt32(coord.Col == -1 && coord.Row == 0) << 3;
		return bitmask;
	}

	public OnAxis GetOnAxis(int point1, int point2)
	{
		var coord = ConvertToPoint(point2) - ConvertToPoint(point1);

		// Any distance along a single axis counts, not only neighbours; equal or diagonal cells
		// give No.
		if (coord.Col == 0 && coord.Row != 0)
			return OnAxis.Vertical;
		if (coord.Row == 0 && coord.Col != 0)
			return OnAxis.Horizon;

		return OnAxis.No;
	}

	public DotConnectPath HavePathAt(int col, int row)
	{
		var index = ConvertToIndex(col, row);
		for (int i = 0; i < Paths.Count; i++)
		{
			foreach (var point in Paths[i].Points)
			{
				if (point == index)
					return Paths[i];
			}
		}
		return null;
	}

	public DotConnectPath HavePathAt(int index)
	{
		for (int i = 0; i < Paths.Count; i++)
		{
			foreach (var point in Paths[i].Points)
			{
				if (point == index)
					return Paths[i];
			}
		}
		return null;
	}
}
