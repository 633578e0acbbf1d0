namespace IDEA.CommonModels.Geometry;

/// <summary>
/// A rectangle given by its top-left location and its size.
/// </summary>
public record struct RectD(PointD Location, SizeD Size);
