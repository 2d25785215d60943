using UnityEngine;

/// <summary>
/// Tells the player that a setting is for pro users only.
/// </summary>
public class ProUsersOnlyWarningPanel : MonoBehaviour
{
    public static void instantiate(GameObject parent)
    {
        GameObject panel = Instantiate(Resources.Load("ProUsersOnlyWarningPanel")) as GameObject;
        panel.transform.parent = parent.transform;
    }
}
