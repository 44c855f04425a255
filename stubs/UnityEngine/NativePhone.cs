// Stand-in for the phone's native side (ads, analytics, store page, rating, purchases, quitting),
// which Platform calls. It records each call. No ad is ready, no video is available and no
// purchase is paid unless a test's own call to setAdReady, setVideoAvailable or setPurchasePaid
// says otherwise.
using System.Collections.Generic;

public static class NativePhone
{
    public static readonly List<string> calls = new List<string>();

    static bool adReady;
    static bool videoAvailable;
    static bool purchasePaid;

    public static void setAdReady(bool ready) { adReady = ready; }
    public static void setVideoAvailable(bool available) { videoAvailable = available; }
    public static void setPurchasePaid(bool paid) { purchasePaid = paid; }

    public static void call(string what) { calls.Add(what); }

    public static bool isAdReady() { return adReady; }

    /// <summary>Shows a full-screen ad if one is ready; true when it shows.</summary>
    public static bool showAd(string place)
    {
        calls.Add("ad " + place);
        return adReady;
    }

    public static bool isVideoAvailable() { return videoAvailable; }

    /// <summary>Plays a video ad if one is available; true when it was watched.</summary>
    public static bool showVideo()
    {
        calls.Add("video");
        return videoAvailable;
    }

    /// <summary>Asks the phone's store to charge for the item; true only when it is paid.</summary>
    public static bool purchase(string item)
    {
        calls.Add("purchase " + item);
        return purchasePaid;
    }
}
