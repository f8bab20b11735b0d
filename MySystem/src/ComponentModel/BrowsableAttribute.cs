namespace System.ComponentModel {
	/// <summary>
	/// .NET Core compatible <see cref="System.ComponentModel.BrowsableAttribute"/>.
	/// </summary>
	public class BrowsableAttribute : Attribute {
		/// <summary>
		/// The browsable value is discarded, so the attribute changes nothing at runtime.
		/// </summary>
		public BrowsableAttribute(bool browsable) {
		}
	}
}
