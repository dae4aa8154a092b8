/// <summary>
/// A single movement that can be performed and switched on or off.
/// </summary>
public interface Movement {
	void DoMovement();
	void EnableMovement(bool enable);
}
