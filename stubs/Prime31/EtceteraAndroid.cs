// Stands in for the Etcetera Android plug-in (EtceteraAndroid, EtceteraAndroidManager): a toast is
// printed; an alert (and the review request) opens that is printed and stays open (openAlert) until the
// host answers it with EtceteraAndroidManager.alertButtonClicked, as the native side would.
using System;
using Prime31;
using UnityEngine;

public static class EtceteraAndroid
{
	public static void showToast(string text, bool shortDuration) { Debug.Log("Toast: " + text); }

	public static void resetAskForReview() { }

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		EtceteraAndroidManager.Open(title, message, new string[] { positiveButton, negativeButton });
	}

	public static void askForReviewNow(string title, string message, bool option)
	{
		EtceteraAndroidManager.Open(title, message, new string[] { "Rate", "Later" });
	}
}

public static class EtceteraAndroidManager
{
	public class Alert
	{
		public string title, message;
		public string[] buttons;

		public override string ToString() { return "Alert: " + title + "\n" + message + "\n[" + string.Join("] [", buttons) + "]"; }
	}

	public static event Action<string> alertButtonClickedEvent;
	public static event Action alertCancelledEvent;
	public static event Action<string> promptFinishedWithTextEvent;
	public static event Action promptCancelledEvent;

	// The alert on screen, or null.
	public static Alert openAlert { get; internal set; }

	internal static void Open(string title, string message, string[] buttons)
	{
		PluginRunner.Ensure();
		openAlert = new Alert { title = title, message = message, buttons = buttons };
		Debug.Log(openAlert);
	}

	// The native side's answer: the button with this text was pressed; the alert closes.
	public static void alertButtonClicked(string buttonText)
	{
		if (openAlert == null || Array.IndexOf(openAlert.buttons, buttonText) < 0)
		{
			Debug.LogError("No open alert has the button " + buttonText);
			return;
		}
		openAlert = null;
		if (alertButtonClickedEvent != null) alertButtonClickedEvent(buttonText);
	}
}
