/// <summary>
/// The game's shared state. Being static, it outlives scene loads: the stage controllers clear the
/// stage counters with reset() when a stage starts.
/// </summary>
public class StaticVariables {

	public static bool soundsEnabled = true;
	public static bool isHorseAnimatingJumporRearUp;
	public static bool isStandAnimRunning;
	public static bool game_Pause;
	public static bool isHorseDead;

	public static int CarrotCount;
	public static int TreeCount;
	public static int CrossHurdle;
	public static int ColliderCounter;

	public static int mScore;
	public static int mHealth = 100;
	public static int score_increment = 1;

	// One level button and one StageN scene each.
	public static int MaxLevels = 10;

	public static void reset(){
		CarrotCount = 0;
		TreeCount = 0;
		CrossHurdle = 0;
		ColliderCounter = 0;
	}
}
