using UnityEngine;

// Stores "value XOR MASK:check" as text; a missing or tampered value reads as def.
public static class SimpleCrypt {
	const int MASK = 0x5A3C96E1;

	static int check(int v) { return unchecked(v * 31 + 0x2F1B); }

	public static int GetInt(string key, int def) {
		string[] p = PlayerPrefs.GetString(key, "").Split(':');
		int v, c;
		if (p.Length == 2 && int.TryParse(p[0], out v) && int.TryParse(p[1], out c) && c == check(v)) return v ^ MASK;
		return def;
	}
	public static void SetInt(string key, int value) {
		int v = value ^ MASK;
		PlayerPrefs.SetString(key, v + ":" + check(v));
	}
}
