// Stand-in for the AdMob ad plug-in: it shows no ad and only counts what the game asked for, so the
// host can see it.
public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();
	public int interstitialsLoaded;
	public int interstitialsShown;

	public static AdmobAd Instance()
	{
		return instance;
	}

	public void LoadInterstitialAd(bool option)
	{
		interstitialsLoaded++;
	}

	public void ShowInterstitialAd()
	{
		interstitialsShown++;
	}
}
