// Stand-in for the OneSignal push SDK: the push service is not rebuilt. EndInit prints that push
// notifications started for the app.
using System;

public class OneSignal
{
	// Only named as a type, by OneSignalPlatform.
	public enum LOG_LEVEL
	{
	}

	public delegate void NotificationOpened(OSNotificationOpenedResult result);

	public static UnityBuilder StartInit(string appId)
	{
		return new UnityBuilder(appId);
	}

	public class UnityBuilder
	{
		readonly string appId;

		internal UnityBuilder(string appId)
		{
			this.appId = appId;
		}

		public UnityBuilder HandleNotificationOpened(NotificationOpened handler)
		{
			return this;
		}

		public void EndInit()
		{
			Console.WriteLine("Push: notifications started for app " + appId);
		}
	}
}

public class OSNotificationOpenedResult
{
}
