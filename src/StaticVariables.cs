/// <summary>
/// Values shared between scenes.
/// </summary>
public static class StaticVariables {

	// LevelSelection has ten level buttons.
	public static int MaxLevels = 10;

	public static int LevelCounter;

	public static int NoofAnimalsDied;
}
