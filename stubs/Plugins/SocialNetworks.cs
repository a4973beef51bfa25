// Stand-in for the share plug-in: the phone's share sheet is a host of its own, so what would be
// shared is written to the log.
using UnityEngine;

public static class SocialNetworks
{
    public static void ShareURL(string title, string url) { Debug.Log("share: " + title + " " + url); }
}
