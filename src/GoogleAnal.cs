/*
 * Logs the active scene's name as a screen view once, at Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoogleAnal : MonoBehaviour {

    public GoogleAnalyticsV4 Gav4;

    private void Start()
    {
        Gav4.LogScreen(SceneManager.GetActiveScene().name);
    }
}
