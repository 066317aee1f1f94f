using UnityEngine;

/// <summary>
/// Shows the rewarded video for a locked flavour. Only a video watched to the end unlocks the chosen
/// flavour; the player then taps it again.
/// </summary>
public class AdManager
{
    public void ShowAd(string zone)
    {
        if (RewardedVideo.Show(zone))
        {
            PlayerPrefs.SetInt("Flavour" + GameManager.Instance.FlavourSelect, 1);
            Camera.main.GetComponent<Scene2>().AdsIconCheck();
        }
    }
}
