// Stand-in for the OneSignal push SDK: Init keeps the handler; no push arrives here.
using System.Collections.Generic;

public static class OneSignal {
	public delegate void NotificationReceived (string message, Dictionary<string, object> additionalData, bool isActive);

	static NotificationReceived handler;

	public static void Init (string appId, string googleProjectNumber, NotificationReceived notificationHandler) {
		handler = notificationHandler;
	}
}
