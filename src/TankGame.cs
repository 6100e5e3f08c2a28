/// <summary>
/// The running game manager and the player's score, for every script of the match.
/// </summary>
public static class TankGame {

	public static GameManager TankGameManager;
	public static int PlayerScore;
}
