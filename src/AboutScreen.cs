using UnityEngine;

public class AboutScreen : MonoBehaviour
{
    /// <summary>
    /// Opens the game's store page.
    /// </summary>
    public static void rateUsPlayStore()
    {
        Application.OpenURL(Constants.FB_SHARE_URI);
    }
}
