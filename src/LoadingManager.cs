/*
 * Keeps the loading window up for about five seconds while checking the connection, then shows an
 * interstitial, starts the icon download and hides itself behind a black panel fade. With no
 * connection it rechecks after five seconds and, if still offline, shows a Reconnect button that
 * restarts the same check.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LoadingManager : MonoBehaviour {

    public GameObject message;
    public GameObject RetryButton;
    public Animator BlackPanel;
    public MyADS moreGames;

    private void Start()
    {
        // Both reachable kinds take the same path; the three cases cover every NetworkReachability
        // value.
        switch (Application.internetReachability)
        {
            case NetworkReachability.NotReachable:
                {
                    StartCoroutine(ConnectedCheck("NoConnected"));
                    break;
                }
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                {
                    StartCoroutine(ConnectedCheck("Connected"));
                    break;
                }
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                {
                    StartCoroutine(ConnectedCheck("Connected"));
                    break;
                }
        }		
    }

    private IEnumerator ConnectedCheck(string _type)
    {
        switch (_type)
        {
            case "NoConnected":
                {
                    if (!message.activeSelf)
                    {
                        message.SetActive(true);
                    }
                    // The message's second child must carry a Text component.
                    Text messageText = message.transform.GetChild(1).GetComponent<Text>();
                    messageText.text = "Connecting...";
                    yield return new WaitForSeconds(5f);
                    if (Application.internetReachability == NetworkReachability.NotReachable)
                    {
                        messageText.text = "No connection! Connect to the Internet and click the 'Reconnect' button!";
                        RetryButton.SetActive(true);
                    }
                    else
                    {
                        FindObjectOfType<Admob_Runner>().ShowInterstitial();
                        BlackPanel.Play("PanelClose");
                        // The coroutine runs on moreGames, so deactivating this object below does
                        // not stop it as long as moreGames sits on another object.
                        moreGames.StartCoroutine(moreGames.LoadImageUrl());
                        yield return new WaitForSeconds(0.5f);
                        BlackPanel.Play("PanelOpen");
                        gameObject.SetActive(false);
                    }
                    break;
                }
            case "Connected":
                {
                    yield return new WaitForSeconds(5f);
                    FindObjectOfType<Admob_Runner>().ShowInterstitial();
                    BlackPanel.Play("PanelClose");
                    moreGames.StartCoroutine(moreGames.LoadImageUrl());
                    yield return new WaitForSeconds(0.5f);
                    BlackPanel.Play("PanelOpen");
                    gameObject.SetActive(false);
                    break;
                }
        }

    }

    public void RetryConnectButton()
    {
        // Hiding the button right away keeps a second tap from starting a parallel check while
        // this one waits.
        StartCoroutine(ConnectedCheck("NoConnected"));
        RetryButton.SetActive(false);
    }
}
