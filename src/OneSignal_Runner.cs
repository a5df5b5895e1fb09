/*
 * Starts the push service at Start with _appId and registers HandleNotificationOpened, whose empty
 * body leaves opened notifications without further handling.
 */
using UnityEngine;

public class OneSignal_Runner : MonoBehaviour {

    private static OneSignal.NotificationOpened bp;
    public string _appId;

    private void Start () 
	{
        Init();
    }
	
    private void Init()
    {
        OneSignal.StartInit(_appId).HandleNotificationOpened(HandleNotificationOpened).EndInit();
    }

    static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
    }
}
