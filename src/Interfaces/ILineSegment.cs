/*
 * Contract for a segment between two integer points, with its center coordinates and length as
 * doubles.
 */
using System.Drawing;

namespace IDEA.Mathematics.Interfaces;
public interface ILineSegment
{
    Point P1 { get; }
    Point P2 { get; }
    double CenterX { get; }
    double CenterY { get; }
    double Length { get; }
}
