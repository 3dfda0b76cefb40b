/// <summary>
/// Stores one static callback, which each SetAdHandler call replaces; ShowAd invokes it, or does
/// nothing while none is set.
/// </summary>
public class AdManager
{
	public delegate void AdHandler();
	private static AdHandler adHandler;
	public static void SetAdHandler(AdHandler handler)
	{
		adHandler = handler;
	}

	public static void ShowAd()
	{
		if (adHandler != null)
		{
			adHandler();
		}
	}
}
