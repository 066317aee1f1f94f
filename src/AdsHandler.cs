/// <summary>
/// The interstitial ad between scenes. The first is loaded when the handler is first used, so the
/// first round's Scene2 has one to show.
/// </summary>
public class AdsHandler
{
    public static AdsHandler Instance = new AdsHandler();

    public string interstitialAdUnitId = "interstitial-ad-unit";
    private Interstitial interstitial;

    public AdsHandler()
    {
        InitializeAdmobInterstitial();
    }

    public void InitializeAdmobInterstitial()
    {
        interstitial = new Interstitial(interstitialAdUnitId);
        interstitial.Load();
    }

    public void ShowAdmobInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
