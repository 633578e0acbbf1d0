/*
 * Prints four sample results from GeometryUtilities and LineDefinition to the console: where two
 * diagonals cross, two point-in-hexagon checks, a quarter turn around a centre, and a line's slope
 * and value.
 */
using System.Drawing;
using IDEA.CommonModels.Geometry;
using IDEA.Mathematics;
using IDEA.Mathematics.Models;

// Two diagonals of a 4 x 4 square cross at its centre.
LineSegment[] diagonals = [new(new Point(0, 0), new Point(4, 4)), new(new Point(0, 4), new Point(4, 0))];
Console.WriteLine($"Intersection of the diagonals: {GeometryUtilities.GetIntersection(diagonals)}");

List<PointD> hexagon = [new(2, 0), new(1, 2), new(-1, 2), new(-2, 0), new(-1, -2), new(1, -2)];
Console.WriteLine($"(0, 0) in the hexagon: {GeometryUtilities.IsPointInPolygon(hexagon, new PointD(0, 0))}");
Console.WriteLine($"(3, 0) in the hexagon: {GeometryUtilities.IsPointInPolygon(hexagon, new PointD(3, 0))}");

// Relative to (1, 1) the point sits at (1, 0), and a quarter turn takes it to (0, 1), which is (1,
// 2). The "0.###" format hides trigonometric rounding residue.
var rotated = GeometryUtilities.GetRotatedPoint(new PointD(2, 1), Math.PI / 2, new PointD(1, 1));
Console.WriteLine($"(2, 1) turned 90 degrees around (1, 1): ({rotated.X:0.###}, {rotated.Y:0.###})");

var line = new LineDefinition(new Point(0, 1), new Point(2, 5));
// The slope is (5 - 1) / (2 - 0) = 2, so Y at X = 3 is 2 * 3 + 1 = 7.
Console.WriteLine($"Line through (0, 1) and (2, 5): slope {line.Slope}, Y at X = 3 is {line.GetYValue(3)}");
