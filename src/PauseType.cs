/// <summary>
/// Shares three pause-related identifiers as static strings, reachable without an instance.
/// </summary>
public class PauseType {

	public static string buttonPause = "buttonPause";
	public static string buttonSetting = "buttonSetting";
	public static string endGame = "endGame";
}
