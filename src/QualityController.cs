using UnityEngine;

public class QualityController {
	static QualityController instance;
	public static QualityController Instance { get { if (instance == null) instance = new QualityController(); return instance; } }

	public int QualityLevel { get { return QualitySettings.GetQualityLevel(); } }
}
