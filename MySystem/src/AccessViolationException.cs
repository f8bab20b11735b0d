using System;

namespace System {
	/// <summary>
	/// .NET Core compatible <see cref="AccessViolationException"/>.
	/// </summary>
	public class AccessViolationException : Exception {
		/// <summary>
		/// Only the message constructor exists, so no inner exception can be attached.
		/// </summary>
		public AccessViolationException(string message)
			: base(message) {
		}
	}
}
