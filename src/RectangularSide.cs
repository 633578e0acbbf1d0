/*
 * Names the four sides of a rectangle.
 */
namespace IDEA.Mathematics;

public enum RectangularSide
{
    Top,
    Left,
    Right,
    Bottom
}
