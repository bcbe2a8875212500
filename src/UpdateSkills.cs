/*
 * Loads a bus's four skill levels from PlayerPrefs under keys ending in the bus id, falling back
 * to that bus's entry in MenuManager.Instance.bus, and shows them in four texts. SavePP writes the
 * current levels back under the same keys. For bus 2, speed comes from speedLvl_2, so a saved 7
 * shows as "7".
 */
using UnityEngine;
using UnityEngine.UI;

// Shop skill panel: shows a bus's four levels, kept in prefs per bus, the sheet's values until then.
public class UpdateSkills : MonoBehaviour
{
    public Text speedText, controlText, acelerationText, breakingText;
    public int speedLvl, controlLvl, acelerationLvl, breakingLvl;

    public void LoadPP(int id)
    {
        BUS b = MenuManager.Instance.bus[id];
        speedLvl = PlayerPrefs.GetInt("speedLvl_" + id, b.speedLvl);
        controlLvl = PlayerPrefs.GetInt("controlLvl_" + id, b.controlLvl);
        acelerationLvl = PlayerPrefs.GetInt("acelerationLvl_" + id, b.acelerationLvl);
        breakingLvl = PlayerPrefs.GetInt("breakingLvl_" + id, b.breakingLvl);
        speedText.text = speedLvl.ToString();
        controlText.text = controlLvl.ToString();
        acelerationText.text = acelerationLvl.ToString();
        breakingText.text = breakingLvl.ToString();
    }

    public void SavePP(int id)
    {
        PlayerPrefs.SetInt("speedLvl_" + id, speedLvl);
        PlayerPrefs.SetInt("controlLvl_" + id, controlLvl);
        PlayerPrefs.SetInt("acelerationLvl_" + id, acelerationLvl);
        PlayerPrefs.SetInt("breakingLvl_" + id, breakingLvl);
    }
}
