using System.Reflection;

namespace System.Drawing {
	/// <summary>
	/// Extension methods for <see cref="Assembly"/>.
	/// </summary>
	public static class AssemblyExtensions {
		/// <summary>
		/// The resource name is the type's full name, a dot, then the name, as in
		/// "Ns.Type.file.png"; null when absent.
		/// </summary>
		public static IO.Stream GetManifestResourceStream(this Assembly assembly, Type type, String name) {
			return assembly.GetManifestResourceStream(String.Format("{0}.{1}", type, name));
		}
	}
}
