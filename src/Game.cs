/// <summary>
/// Global state: the player's ship and the current ship's bombs upgrade level, which Scene.Load
/// sets before the ship wakes.
/// </summary>
public static class Game
{
	public static readonly PlayerState Player = new PlayerState();
	public static readonly UpgradeState Upgrade = new UpgradeState();

	public class PlayerState
	{
		public PlayerShip Ship;
	}

	public class UpgradeState
	{
		public ShipUpgrades CurrentShip = new ShipUpgrades();
	}

	public class ShipUpgrades
	{
		public int BombsLevel;
	}
}
