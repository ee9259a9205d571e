/*
 * Shared queue of pending popups; takeMostUrgent removes and returns the one with the highest
 * priority, the earliest added on ties, or null when empty.
 */
using System.Collections.Generic;

public class InfoFeedback {
	static InfoFeedback instance;
	public static InfoFeedback Instance { get { return instance ?? (instance = new InfoFeedback()); } }

	public List<PopupInfo> queue = new List<PopupInfo>();

	public void init() { queue.Clear(); }

	public void add(PopupInfo info) { queue.Add(info); }

	public PopupInfo takeMostUrgent() {
		PopupInfo best = null;
		foreach (PopupInfo p in queue) if (best == null || p.priority > best.priority) best = p;
		queue.Remove(best);
		return best;
	}
}
