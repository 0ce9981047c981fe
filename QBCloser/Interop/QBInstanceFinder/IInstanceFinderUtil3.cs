/*
 * Declares a COM interface that extends IInstanceFinderUtil2 with a method that takes a major
 * version and returns an unsigned code.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Interop.QBInstanceFinder;

[ComImport, Guid("F90ABAFB-E776-41AD-901F-F0595C60EF2B"), TypeIdentifier]
public interface IInstanceFinderUtil3 : IInstanceFinderUtil2
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(5)]
	uint CloseQBInBackground([In] int majorVersion);
}
