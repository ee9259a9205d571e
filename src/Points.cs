namespace Valvador.Common {
	public static class Points {
		// member names are sound group names
		public enum materialType { wood, glass, metal, plastic, ceramic }
		public static string soundCappedID = "chunkSounds";
	}
}
