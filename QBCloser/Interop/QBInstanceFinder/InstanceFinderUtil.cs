using System.Runtime.InteropServices;

namespace Interop.QBInstanceFinder;

/// <summary>
/// Type-embedded coclass interface: "new InstanceFinderUtil()" activates the registered
/// instance-finder component by the CLSID of InstanceFinderUtilClass, which must match its
/// registration.
/// </summary>
[ComImport, Guid("F90ABAFB-E776-41AD-901F-F0595C60EF2B"), CoClass(typeof(InstanceFinderUtilClass)), TypeIdentifier]
public interface InstanceFinderUtil : IInstanceFinderUtil3
{
}

[ComImport, Guid("4016AE57-C066-4AE1-A2BB-F8E04D29335E")]
public class InstanceFinderUtilClass
{
}
