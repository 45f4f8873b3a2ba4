/// <summary>
/// Lazily created single instance carrying the next scene name, initially GameUI.
/// </summary>
public class AppUIMngr
{
	public static AppUIMngr G_AppUIMngr = null;
	public static AppUIMngr GetSingleton()
	{
		if (G_AppUIMngr == null)
		{
			G_AppUIMngr = new AppUIMngr();
		}
		return G_AppUIMngr;
	}

	public string mNextLoadScene = "GameUI";
}
