/// <summary>
/// One queued info popup: how it closes, its text and picture, its priority and its callback.
/// </summary>
public class PopupInfo {
	public enum infoPopupCloseType { Ok, YesNo, Auto }
	public enum infoPopupPictureType { None, Gold, Gems }

	public infoPopupCloseType closeType;
	public string text;
	public infoPopupPictureType picture;
	public int priority;
	public bool titleOnly;
	public PopupCallbackManager callback;
}
