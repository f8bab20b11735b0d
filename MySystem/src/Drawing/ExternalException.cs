/*
 * Defines an exception carrying a message and, optionally, a numeric error code stored in the
 * inherited HResult property.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace System.Drawing {
	[SuppressMessage("Microsoft.Usage", "CA2237", Justification = "Serialization not supported")]
	public class ExternalException : Exception {
		public ExternalException(string message)
			: base(message) {
		}

		public ExternalException(string message, int hResult)
			: base(message) {
			// The code goes into HResult because Exception's constructors take no code.
			HResult = hResult;
		}
	}
}
