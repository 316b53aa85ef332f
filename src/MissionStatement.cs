using UnityEngine;
using UnityEngine.UI;

public class MissionStatement : MonoBehaviour
{
    public static MissionStatement instance;
    public GameObject briefing;
    public Text briefingtext;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The briefing panel opens with text and stays open until the player's close button calls
    /// btnCloseBriefing.
    /// </summary>
    public void btnOpenBriefingDontAutoclose(string text)
    {
        briefingtext.text = text;
        briefing.SetActive(true);
    }

    public void btnCloseBriefing()
    {
        briefing.SetActive(false);
    }
}
