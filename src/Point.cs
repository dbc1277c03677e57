using System;

/// <summary>
/// A grid cell by row and column. Rows grow downwards and columns to the right; two points are
/// equal when both numbers are.
/// </summary>
[Serializable]
public struct Point : IEquatable<Point>
{
    public int Row;
    public int Col;

    public Point(int row, int col)
    {
        Row = row;
        Col = col;
    }

    public static Point operator -(Point a, Point b)
    {
        return new Point(a.Row - b.Row, a.Col - b.Col);
    }

    public static bool operator ==(Point a, Point b)
    {
        return a.Row == b.Row && a.Col == b.Col;
    }

    public static bool operator !=(Point a, Point b)
    {
        return !(a == b);
    }

    public bool Equals(Point other)
    {
        return this == other;
    }

    public override bool Equals(object obj)
    {
        return obj is Point && this == (Point)obj;
    }

    public override int GetHashCode()
    {
        return Row * 397 ^ Col;
    }

    public override string ToString()
    {
        return "(" + Row + ", " + Col + ")";
    }

    /// <summary>
    /// The side of from that to lies on: TOP for a smaller row, BOTTOM for a larger one, LEFT and
    /// RIGHT for the column. A diagonal gives both flags; the same point gives NONE.
    /// </summary>
    public static PointDirection GetDirection(Point from, Point to)
    {
        var delta = to - from;
        var direction = PointDirection.NONE;
        if (delta.Row < 0) direction |= PointDirection.TOP;
        if (delta.Row > 0) direction |= PointDirection.BOTTOM;
        if (delta.Col < 0) direction |= PointDirection.LEFT;
        if (delta.Col > 0) direction |= PointDirection.RIGHT;
        return direction;
    }
}
