/// <summary>
/// Player combat modes: Melee allows sword attacks and blocking, Ranged allows throwing.
/// </summary>
public enum Stance {
	Melee,
	Ranged
}
