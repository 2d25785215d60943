using UnityEngine;

/// <summary>
/// Confirmation panel for deleting all saved user data; cancel only hides the panel.
/// </summary>
public class warningPanel : MonoBehaviour
{
    public void deleteUserData()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    public void cancel()
    {
        gameObject.SetActive(false);
    }
}
