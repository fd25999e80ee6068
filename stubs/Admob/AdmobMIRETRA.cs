// Stand-in for the AdMob plugin (an ad service, not rebuilt): no ad network is called; each call
// prints one line of what the ad now does.
using System;
using System.Linq;

public class AdmobMIRETRA
{
    public enum Rules { ALIGN_PARENT_BOTTOM, ALIGN_PARENT_LEFT, CENTER_VERTICAL }

    static readonly AdmobMIRETRA instance = new AdmobMIRETRA();

    public static AdmobMIRETRA _get()
    {
        return instance;
    }

    public static void _showBanner()
    {
        Console.WriteLine("ad: banner shown");
    }

    public static void _hideBanner()
    {
        Console.WriteLine("ad: banner hidden");
    }

    public void setMargins(float horizontal, float vertical)
    {
        Console.WriteLine(FormattableString.Invariant($"ad: banner margins {horizontal}, {vertical}"));
    }

    public void setRules(Rules[] rules, int count)
    {
        Console.WriteLine("ad: banner rules " + string.Join(", ", rules.Take(count)));
    }
}

public class AdmobMIRETRA_Interstitial
{
    static AdmobMIRETRA_Interstitial instance;

    public event Action OnAdOpened;

    public static AdmobMIRETRA_Interstitial _get()
    {
        return instance ??= new AdmobMIRETRA_Interstitial();
    }

    public static void _showInterstitialImmediately()
    {
        Console.WriteLine("ad: interstitial shown");
        _get().OnAdOpened?.Invoke();
    }
}
