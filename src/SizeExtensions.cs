/*
 * Converts sizes between integer Size and double-precision SizeD, truncating fractions toward zero
 * on the way to integers, so 3.9 by 2.1 becomes 3 by 2.
 */
using IDEA.CommonModels.Geometry;
using System.Drawing;

namespace IDEA.Mathematics;

public static class SizeExtensions
{
    public static Size ToIntegerSize(this SizeD floatSize)
    {
        return new()
        {
            Width = (int)floatSize.Width,
            Height = (int)floatSize.Height
        };
    }

    public static SizeD ToFloatSize(this Size integerSize)
    {
        return new()
        {
            Width = integerSize.Width,
            Height = integerSize.Height
        };
    }

}
