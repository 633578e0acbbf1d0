namespace IDEA.CommonModels.Geometry;

/// <summary>
/// A point with double coordinates; a value type with settable X and Y and value equality.
/// </summary>
public record struct PointD(double X, double Y);
