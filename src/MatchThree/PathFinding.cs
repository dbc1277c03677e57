/*
 * Finds routes over a graph of points whose links are stored per node: FindPath runs a
 * breadth-first search for a route with the fewest steps between two points, and OilSpill collects
 * every point reachable from a start. Both look nodes up in Items through GetItem. Every point
 * they reach must therefore have an item there, because the lookup result is used directly.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;


namespace MatchThree
{
    public class PathItem
    {
        public Point Point;

        public List<Point> Adjacents = new List<Point>();
    }

    public class PathTile
    {
        public Point Point;

        public int Mask;
    }

    public class PathFinding
    {
        public List<PathItem> Items;


        public PathFinding(List<PathItem> Items)
        {

            this.Items = Items;
        }

        /// <summary>
        /// Linear scan comparing points with ==; yields null when no item has that point.
        /// </summary>
        PathItem GetItem(Point point)
        { 
            return Items.Find(x => x.Point == point);
        }

        /// <summary>
        /// Each round extends every frontier path by one unvisited neighbour, so the first path to
        /// reach To has the fewest steps. For example, if A links to B and C and B links to D,
        /// round one gives [A,B] and [A,C], and round two returns [A,B,D]. Links are followed only
        /// as listed in each item's Adjacents.
        /// </summary>
        public List<Point> FindPath(Point From, Point To)
        {
            if(From == To)
            {
                Debug.LogError("From and To is the same");
                return new List<Point>() { From };

            }
            List<Point> Checked = new List<Point>();
            List<List<Point>> Paths = new List<List<Point>>();
            Paths.Add(new List<Point>() { From });
            Checked.Add(From);

            bool staySearching;
            do
            {
                staySearching = false;

                List<List<Point>> found = new List<List<Point>>();
                foreach (var path in Paths)
                {
                    PathItem item = GetItem(path.Last());
                    foreach (var adj in item.Adjacents)
                    {

                        if (!Checked.Contains(adj))
                        {
                            // Copy the path and add this point onto its tail
                            List<Point> newPath = path.ToList();

                            newPath.Add(adj);
                            found.Add(newPath);
                            // Marking a point when it is discovered keeps each point on at most
                            // one path and stops loops from repeating.
                            Checked.Add(adj);
                            staySearching = true;

                            if(adj == To)
                            {
                                return newPath;
                            }

                        }
                    }
                }
                Paths = found;
            }
            while (staySearching);

            // The frontier emptied without reaching To, so no route exists.
            return null;
        }

        /// <summary>
        /// Returns From followed by every point reachable from it, ring by ring in step count, each
        /// point once.
        /// </summary>
        public List<Point> OilSpill(Point From)
        {
            List<Point> spills = new List<Point>();
            spills.Add(From);

            List<Point> LastSpills = spills.ToList();

            bool staySearching;
            do
            {
                List<Point> newSpills = new List<Point>();

                foreach (var f in LastSpills)
                    newSpills.AddRange(GetItem(f).Adjacents);

                newSpills = newSpills.Distinct().ToList();

                newSpills.RemoveAll(x =>spills.Contains(x));

                spills.AddRange(newSpills);
                LastSpills = newSpills;

                staySearching = newSpills.Count > 0;
            }
            while (staySearching);

            return spills;
        }
    }
}
