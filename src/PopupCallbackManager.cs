/// <summary>
/// Wraps a callback and its arguments so it runs at most once: call clears it before invoking.
/// </summary>
public class PopupCallbackManager {
	public delegate void popupCallbackMethod(params object[] args);
	public popupCallbackMethod callback;
	public object[] args;

	public PopupCallbackManager(popupCallbackMethod callback, object[] args) {
		this.callback = callback;
		this.args = args;
	}

	public void call() {
		popupCallbackMethod c = callback;
		callback = null;
		if (c != null) c(args);
	}
}
