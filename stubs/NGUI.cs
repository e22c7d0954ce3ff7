// A plain stand-in for NGUI, which can't be had here: a label's text, turning a widget and its
// children on or off, and a message broadcast from the UI roots. Nothing is drawn.
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        go.active = state;
        foreach (var child in Engine.Children(go)) SetActive(child, state);
    }
}

public class UIRoot : MonoBehaviour
{
    public static void Broadcast(string funcName)
    {
        foreach (var root in Engine.objects.Where(o => o.GetComponent<UIRoot>() != null).ToList()) Send(root, funcName);
    }

    static void Send(GameObject go, string funcName)
    {
        go.SendMessage(funcName);
        foreach (var child in Engine.Children(go)) Send(child, funcName);
    }
}
