namespace IDEA.CommonModels.Geometry;

/// <summary>
/// A size with double width and height.
/// </summary>
public record struct SizeD(double Width, double Height);
