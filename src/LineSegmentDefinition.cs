/*
 * Pairs a segment with the infinite line through its two endpoints, computed once when the segment
 * is given.
 */
using IDEA.Mathematics.Interfaces;

namespace IDEA.Mathematics;

public class LineSegmentDefinition
{
    public LineSegmentDefinition(ILineSegment lineSegment)
    {
        LineSegment = lineSegment;
        Definition = new(lineSegment.P1, lineSegment.P2);
    }

    public ILineSegment LineSegment { get; }
    public LineDefinition Definition { get; }
}
