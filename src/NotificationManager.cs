/*
 * Global, lazily created registry of (type, handler) pairs kept in add order; posting calls each
 * handler registered for the note's type, once per registration.
 */
using System.Collections.Generic;

public class NotificationManager
{
	public delegate void Handler(Notification note);

	private static NotificationManager _instance;

	public static NotificationManager Instance
	{
		get { return _instance ?? (_instance = new NotificationManager()); }
	}

	protected List<KeyValuePair<NotificationType, Handler>> _listeners = new List<KeyValuePair<NotificationType, Handler>>();

	public void AddListener(Handler handler, NotificationType type)
	{
		_listeners.Add(new KeyValuePair<NotificationType, Handler>(type, handler));
	}

	/// <summary>
	/// Takes the handler off every type.
	/// </summary>
	public void RemoveListener(Handler handler)
	{
		_listeners.RemoveAll(listener => listener.Value == handler);
	}

	public void PostNotification(Notification note)
	{
		// FindAll copies the matches first, so handlers may add or remove listeners during a post
		// without changing which handlers this post calls.
		_listeners.FindAll(listener => listener.Key == note.type).ForEach(listener => listener.Value(note));
	}
}
