using System.Globalization;

namespace System {
	/// <summary>
	/// Extensions for adding culture info parameters to string methods.
	/// </summary>
	public static class StringExtensions {
		/// <summary>
		/// The culture argument is ignored; casing always follows invariant rules, so
		/// culture-specific mappings never apply.
		/// </summary>
		public static string ToUpper(this string value, CultureInfo cultureInfo) {
			return value.ToUpperInvariant();
		}

		public static string ToLower(this string value, CultureInfo cultureInfo) {
			return value.ToLowerInvariant();
		}
	}
}
