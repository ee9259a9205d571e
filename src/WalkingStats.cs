/*
 * Serializable holder wrapping one set of walking values.
 */
using System;

[Serializable]
public class WalkingStats {
	public WalkingStatsSerializable data;
}
