// Stand-in for the Google Analytics SDK: the analytics service is not rebuilt. LogScreen prints the
// screen view.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void LogScreen(string title)
	{
		print("Analytics: screen view " + title);
	}
}
