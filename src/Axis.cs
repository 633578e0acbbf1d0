/*
 * Names the two coordinate axes as a byte-sized choice for axis-intersection queries.
 */
namespace IDEA.Mathematics;

public enum Axis : byte
{
    X,
    Y
}
