/// <summary>
/// Swipe, walking, jumping and facing directions; None is the default.
/// </summary>
public enum Direction {
	None, North, South, East, West, NorthEast, NorthWest, SouthEast, SouthWest
}
