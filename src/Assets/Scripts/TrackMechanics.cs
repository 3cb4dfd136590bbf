using System.Collections.Generic;

namespace Assets.Scripts
{
	/// <summary>
	/// Counts every craft's laps and gives the player's place once the player has finished.
	/// </summary>
	public class TrackMechanics
	{
		public FlyPlayerScript player;
		public LapCounter playerLapCounter;
		public List<Ship> ships = new List<Ship>();
		/// <summary>
		/// In the order of ships.
		/// </summary>
		public List<LapCounter> shipLapCounters = new List<LapCounter>();
		/// <summary>
		/// The player's place, "1st" to "4th", once the race has ended.
		/// </summary>
		public static string positionString;
		
		private static readonly string[] places = { "1st", "2nd", "3rd", "4th" };
		private List<Ship> finishedShips = new List<Ship>();
		
		/// <summary>
		/// Returns null while the race goes on, and the player's place once the player has finished.
		/// </summary>
		public string Update()
		{
			for (int index = 0; index < ships.Count; index++)
			{
				if (shipLapCounters[index].Update(ships[index].transform.position) && !finishedShips.Contains(ships[index]))
				{
					finishedShips.Add(ships[index]);
				}
			}
			
			if (playerLapCounter.Update(player.transform.position))
			{
				positionString = places[finishedShips.Count];
				return positionString;
			}
			return null;
		}
	}
}
