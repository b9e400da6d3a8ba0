/*
 * Holds a loading scene for about one second, then loads the build index stored in
 * MainMenuScript.LevelToLoad. Delay shows an interstitial, with a second ad network as fallback.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
    public float Timer;

    private void Start()
    {
        // Time must run, because both the Invoke delay and deltaTime use scaled time.
        Time.timeScale = 1;
        this.Timer = 1f;
        this.Invoke("Delay", 1f);
    }

    private void Delay()
    {
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();
        }
        else
        {
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }
    }

    private void Update()
    {
        if (Timer > 0)
        {
            Timer -= Time.deltaTime;
        }
        if (Timer <= 0)
        {
            Application.LoadLevel(MainMenuScript.LevelToLoad);
        }
    }
}
