namespace System.Security.Permissions {
	/// <summary>
	/// .NET Core compatible <see cref="HostProtectionAttribute"/>.
	/// </summary>
	public class HostProtectionAttribute : Attribute {
		/// <summary>
		/// Specifies whether access to a resource that can be used for synchronization is protected.
		/// </summary>
		public bool Synchronization { get; set; }

		/// <summary>
		/// Specifies whether access to data that can be shared across multiple threads is protected.
		/// </summary>
		public bool SharedState { get; set; }

		/// <summary>
		/// Setting Synchronization or SharedState has no effect here; nothing reads either
		/// property.
		/// </summary>
		public HostProtectionAttribute() { }
	}
}
