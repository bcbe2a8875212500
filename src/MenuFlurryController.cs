/*
 * Handlers for main-menu buttons: each passes one fixed event name, such as the MM ones or Shop
 * and Close Shop, to pSetEventStr and does nothing else.
 */
using UnityEngine;

public class MenuFlurryController : MonoBehaviour
{
    public void TapPlayGameMM()
    {
        LANRIDORFlurry.Instance.pSetEventStr("Tap Play Game MM");
    }

    public void TapMoreGamesMM()
    {
        LANRIDORFlurry.Instance.pSetEventStr("Tap More Games MM");
    }

    public void TapRateAppMM()
    {
        LANRIDORFlurry.Instance.pSetEventStr("Tap Rate App MM");
    }

    public void TapCrosspromoMM()
    {
        LANRIDORFlurry.Instance.pSetEventStr("Tap Crosspromo MM");
    }

    public void TapYouTubeMM()
    {
        LANRIDORFlurry.Instance.pSetEventStr("Tap YouTube MM");
    }

    public void Shop()
    {
        LANRIDORFlurry.Instance.pSetEventStr("Shop");
    }

    public void CloseShop()
    {
        LANRIDORFlurry.Instance.pSetEventStr("Close Shop");
    }

}
