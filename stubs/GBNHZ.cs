// Stand-in for the ad SDK: it reports itself loaded at once and shows no ad.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GBNHZinit : MonoBehaviour
{
    static readonly List<Action<bool>> listeners = new List<Action<bool>>();

    public static void AddOnLoadListener(Action<bool> listener) => listeners.Add(listener);
    public static void RemoveOnLoadListener(Action<bool> listener) => listeners.Remove(listener);

    void Start()
    {
        foreach (var listener in listeners.ToArray())
            listener(true);
    }
}

public class GBNHZshow
{
    public static GBNHZshow Instance = new GBNHZshow();

    public void Show(string placement) => Debug.Log("ad " + placement);
}
