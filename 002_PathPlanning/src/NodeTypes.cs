/*
 * Enums that tag curves and nodes with their dimensionality and node kind.
 */
namespace PathPlanning
{
    public enum DimensionType
    {
        Space = 0,
        Plane = 1,
        Line = 2,
        Value = 3
    }

    public enum NodeType
    {
        Position = 0,
        PositionTangent = 1,
        Matrix = 2
    }
}
