/// <summary>
/// Declaration order gives UpperLeft 0 through LowerRight 3, so reordering changes any cast values.
/// </summary>
public enum ScreenQuadrant {
	UpperLeft, LowerLeft, UpperRight, LowerRight
}
