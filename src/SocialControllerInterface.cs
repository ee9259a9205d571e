/// <summary>
/// Outcome callbacks for a login or post attempt, one of which SocialControllerPro calls per
/// attempt.
/// </summary>
public interface SocialControllerInterface {
	void authorizationFailed();
	void postSuccess();
	void postCanceled();
	void postFailed();
}
