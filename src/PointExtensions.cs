/*
 * Converts between integer Point and double-precision PointD values. It works on single values, on
 * nullables that pass null through, and on lazily enumerated sequences. It also subtracts integer
 * points component by component.
 */
using IDEA.CommonModels.Geometry;
using System.Drawing;

namespace IDEA.Mathematics;

public static class PointExtensions
{
    /// <summary>
    /// Subtracts each coordinate separately, so (5,7) minus (2,3) gives (3,4).
    /// </summary>
    public static Point Substract(this Point pointOne, Point pointTwo) 
        => new(pointOne.X - pointTwo.X, 
               pointOne.Y - pointTwo.Y);

    public static Point? ToNullableIntegerPoint(this PointD? floatPoint)
    {
        if (!floatPoint.HasValue)
        {
            return null;
        }

        return floatPoint.Value.ToIntegerPoint();
    }

    /// <summary>
    /// The casts truncate toward zero, so (2.7, -2.7) becomes (2, -2).
    /// </summary>
    public static Point ToIntegerPoint(this PointD floatPoint)
    {
        return new()
        {
            X = (int)floatPoint.X,
            Y = (int)floatPoint.Y
        };
    }

    /// <summary>
    /// Nothing is converted until the result is enumerated, and each enumeration reads the source
    /// again.
    /// </summary>
    public static IEnumerable<Point> ToIntegerPoints(this IEnumerable<PointD> floatPoints)
    {
        foreach (PointD floatPoint in floatPoints)
        {
            yield return floatPoint.ToIntegerPoint();
        }
    }

    public static PointD? ToNullableFloatPoint(this Point? integerPoint)
    {
        if (!integerPoint.HasValue)
        {
            return null;
        }

        return integerPoint.Value.ToFloatPoint();
    }

    /// <summary>
    /// Every int converts to a double exactly, so this direction loses nothing.
    /// </summary>
    public static PointD ToFloatPoint(this Point integerPoint)
    {
        return new()
        {
            X = integerPoint.X,
            Y = integerPoint.Y
        };
    }

    public static IEnumerable<PointD> ToFloatPoints(this IEnumerable<Point> integerPoints)
    {
        foreach (Point integerPoint in integerPoints)
        {
            yield return integerPoint.ToFloatPoint();
        }
    }
}
