/*
 * Lazy singleton that, on StartState, clears delivered local notifications and cancels all
 * scheduled ones.
 */
using UnityEngine;

public class NotificationController {
	static NotificationController instance;
	public static NotificationController Instance { get { return instance ?? (instance = new NotificationController()); } }

	public void StartState() {
		NotificationServices.ClearLocalNotifications();
		NotificationServices.CancelAllLocalNotifications();
	}
}
