/*
 * Direction of a rotation; CounterClockwise is the default zero value.
 */
namespace IDEA.Mathematics;

public enum RotationOrientation   
{
    CounterClockwise,
    Clockwise
};
