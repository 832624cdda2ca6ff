namespace MonoFireFly {
	/// <summary>
	/// Common base of the game's controllers (Composer, RockController).
	/// </summary>
	public class XNABase {
	}
}
