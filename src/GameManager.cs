/// <summary>
/// Shares the chosen level and car across scenes through Instance.
/// </summary>
public class GameManager {

	public static GameManager Instance = new GameManager ();

	public int selected_Level;

	public int selected_Car;

}
