/// <summary>
/// The two travel directions that setPosition stores in Direction.
/// </summary>
public enum CarDirection
{
	Left,
	Right
}
