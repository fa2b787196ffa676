/*
 * Declares an internal resource holder with static ResourceManager and CultureInfo slots and an
 * empty internal constructor.
 */
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.CodeDom.Compiler;

namespace kACARS_Free
{
	[DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal sealed class ResourceAccessor
	{
		private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal ResourceAccessor()
		{
		}
	}
}
