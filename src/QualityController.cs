/*
 * A lazily created singleton whose QualityLevel reads the engine's current quality level on each
 * access rather than keeping a copy.
 */
using UnityEngine;

public class QualityController {
	static QualityController instance;
	public static QualityController Instance { get { return instance ?? (instance = new QualityController()); } }

	public int QualityLevel { get { return QualitySettings.GetQualityLevel(); } }
}
