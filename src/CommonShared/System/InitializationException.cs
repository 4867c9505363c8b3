/*
 * Exception whose message names the runtime type of the given object, or a general message without
 * a type name when it is null.
 */
namespace System {
	public class InitializationException : Exception {
		public InitializationException(object obj) : base(GetMessage(obj)) {
		}

		private static string GetMessage(object obj) {
			if (obj == null) {
				return "Klasa nie została zainicjalizowana!";
			}
			string typeName = obj.GetType().Name;
			return "Klasa " + typeName + " nie została zainicjalizowana!";
		}
	}
}
