// Stand-in for the analytics service: each event goes to the log.
using UnityEngine;

public class LANRIDORFlurry
{
    public static LANRIDORFlurry Instance = new LANRIDORFlurry();

    public void pSetEventStr(string e) => Debug.Log("event " + e);
}
