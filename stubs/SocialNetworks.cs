// Stand-in for the share plug-in: nothing is shared; each call prints one line.
using UnityEngine;

public static class SocialNetworks
{
    public static void ShareURL(string title, string url) { Debug.Log("[share] " + title + " " + url); }
}
