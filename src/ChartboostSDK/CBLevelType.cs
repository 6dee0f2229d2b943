namespace ChartboostSDK
{
	/// <summary>
	/// CBLevelType: Describes type of level.
	/// </summary>
	public enum CBLevelType
	{
		/// <summary>
		/// "hlr" – CBLevelType is the highest level the player has reached
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		
		/// <summary>
		/// "area" – CBLevelType is the player’s current area
		/// </summary>
		CURRENT_AREA = 2,
		
		/// <summary>
		/// "char" – CBLevelType is the character’s level
		/// </summary>
		CHARACTER_LEVEL = 3,
		
		/// <summary>
		/// "seq" – CBLevelType is another sequential type level
		/// </summary>
		OTHER_SEQUENTIAL = 4,
		
		/// <summary>
		/// "non" – CBLevelType is another nonsequential type level
		/// </summary>
		OTHER_NONSEQUENTIAL = 5,
	}
}
