/*
 * Builds small grids and levels in code and checks the dot-connect model only through its public
 * calls. PathFinding is tested on a 3x3 grid of PathItems linked to their neighbours, for the
 * shortest route, corner tiles and reachable cells. DotConnectLevel is tested for tile types,
 * bitmasks, bridge colours, axes and index conversion. Each test makes its own data, so nothing is
 * shared between them.
 */
using System.Collections.Generic;
using System.Linq;
using MatchThree;
using Xunit;

namespace MatchThree.Tests
{
    /// <summary>Job 22: the dot-connect model's public calls on a small level made here.</summary>
    public class DotConnectTests
    {
        // A 3x3 grid whose cells link to their left/right/up/down neighbours, except the blocked ones.
        static PathFinding Grid(params Point[] blocked)
        {
            var items = new List<PathItem>();
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < 3; c++)
                {
                    var p = new Point(r, c);
                    // A blocked cell gets no PathItem at all, not just a missing link.
                    if (blocked.Contains(p)) continue;
                    var item = new PathItem { Point = p };
                    // A neighbour off the 0..2 range or blocked is not linked; with (0,1) blocked,
                    // (0,0) links only to (1,0).
                    foreach (var n in new[] { new Point(r - 1, c), new Point(r + 1, c), new Point(r, c - 1), new Point(r, c + 1) })
                        if (n.Row >= 0 && n.Row < 3 && n.Col >= 0 && n.Col < 3 && !blocked.Contains(n)) item.Adjacents.Add(n);
                    items.Add(item);
                }
            return new PathFinding(items);
        }

        [Fact]
        public void FindPathGoesAroundBlockedCellsByTheShortestWay()
        {
            // The only way round is (0,0),(1,0),(2,0),(2,1),(2,2),(1,2),(0,2): seven points with
            // both ends, and (2,1) at index 3.
            var path = Grid(new Point(0, 1), new Point(1, 1)).FindPath(new Point(0, 0), new Point(0, 2));
            Assert.Equal(7, path.Count);
            Assert.Equal(new Point(2, 1), path[3]);
            var tiles = path.GetPathTiles();
            // Tile 2 is the corner at (2,0), entered from (1,0) above and left towards (2,1) on
            // the right.
            Assert.Equal((int)(PointDirection.TOP | PointDirection.RIGHT), tiles[2].Mask);
        }

        [Fact]
        public void FindPathReturnsNullWhenTheTargetCannotBeReached()
        {
            // Blocking the whole middle column leaves no route from the left side to the right
            // side.
            var grid = Grid(new Point(0, 1), new Point(1, 1), new Point(2, 1));
            Assert.Null(grid.FindPath(new Point(0, 0), new Point(0, 2)));
            // From (0,0) only the left column is reachable, so three cells, the start included.
            Assert.Equal(3, grid.OilSpill(new Point(0, 0)).Count);
        }

        [Fact]
        public void LevelComputesRootsBitmasksAndBridgeColours()
        {
            // 3 columns, 2 rows: path 0 runs 0-1-2 along the top, path 1 runs 1 down to 4 across bridge cell 1.
            var level = new DotConnectLevel { nCols = 3, nRows = 2, BridgePoints = { 1 } };
            // Cells are numbered row by row: the top row is 0-2 and the bottom row is 3-5, so
            // ConvertToIndex(1,1) gives 1*3+1 = 4.
            level.Paths.Add(new DotConnectPath { Points = { 0, 1, 2 } });
            level.Paths.Add(new DotConnectPath { Points = { 3, 4, 5 } });
            var tiles = level.GetFinishTileMap();
            Assert.Equal(DotConnectTileType.Root, tiles[0].TileType);
            Assert.Equal(DotConnectTileType.Bridge, tiles[1].TileType);
            // Path 0 passes through bridge cell 1 to both sides, so its mask joins the two side
            // bits.
            Assert.Equal(2 | 8, tiles[1].Bitmask);
            Assert.Equal(0, tiles[1].BridgeColor);
            Assert.Equal(1, tiles[4].Color);
            // Cell 4 lies directly below cell 1, which gives bit 4.
            Assert.Equal(4, level.GetBitmask(1, 4));
            Assert.Equal(OnAxis.Horizon, level.GetOnAxis(3, 5));
            Assert.Equal(4, level.ConvertToIndex(1, 1));
            // Path 1 holds the whole bottom row, so the cell asked for here must lie in cells 3-5.
            Assert.Same(level.Paths[1], level.HavePathAt(2, 1));

            // A partly drawn path 3-4 is the only entry in this list, yet cell 4 is expected to
            // keep colour 1, the colour of its level path. Its one link, to cell 3 on its left, is
            // bit 8.
            var drawn = level.GetTileMapAt(new List<DotConnectPath> { new DotConnectPath { Points = { 3, 4 } } });
            Assert.Equal(1, drawn[4].Color);
            Assert.Equal(8, drawn[4].Bitmask);
        }
    }
}
