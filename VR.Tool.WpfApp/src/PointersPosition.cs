/// <summary>
/// Where pointers are placed: at the edges (0) or in the center (1).
/// </summary>
public enum PointersPosition
{
	Edges = 0,
	Center = 1,
}
