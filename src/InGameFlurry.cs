/*
 * Handlers for pause-window buttons: each passes one fixed event name, all ending in PW, to
 * pSetEventStr and does nothing else.
 */
using UnityEngine;

public class InGameFlurry : MonoBehaviour
{
    public void TapResumePW()
    {
        LANRIDORFlurry.Instance.pSetEventStr("Tap Resume PW");
    }

    public void TapReplayPW()
    {
        LANRIDORFlurry.Instance.pSetEventStr("Tap Replay PW");
    }

    public void TapMainMenuPW()
    {
        LANRIDORFlurry.Instance.pSetEventStr("Tap Main Menu PW");
    }

    public void TapMoreGamesPW()
    {
        LANRIDORFlurry.Instance.pSetEventStr("Tap More Games PW");
    }

    public void TapCrosspromoPW()
    {
        LANRIDORFlurry.Instance.pSetEventStr("Tap Crosspromo PW");
    }

    public void TapYouTubePW()
    {
        LANRIDORFlurry.Instance.pSetEventStr("Tap YouTube PW");
    }

    public void TapReviwAppPW()
    {
        LANRIDORFlurry.Instance.pSetEventStr("Tap Reviw App PW");
    }
}
