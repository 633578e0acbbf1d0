/*
 * Equality for PointD values that counts two points as equal when each coordinate lies within
 * 0.001 of the other's.
 */
using System.Collections.Generic;
using IDEA.CommonModels.Geometry;

namespace IDEA.Mathematics.Models.Geometry;
public class PointDComparer : IEqualityComparer<PointD>
{
    public const double MarginError = 0.001;

    public int GetHashCode(PointD obj)
    {
        // A constant hash keeps near-equal points in one bucket so hashed collections fall back to
        // the tolerant Equals.
        return 1;
    }

    public bool Equals(PointD point1, PointD point2)
    {
        return point1.X.IsInRange(point2.X - MarginError, point2.X + MarginError) && point1.Y.IsInRange(point2.Y - MarginError, point2.Y + MarginError);
    }
}
