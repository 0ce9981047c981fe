using System.Runtime.InteropServices;

namespace Interop.QBInstanceFinder;

/// <summary>
/// Type-embedded COM base interface of IInstanceFinderUtil3; none of its own members are called
/// here, so none are declared. The GUID must match the registered component.
/// </summary>
[ComImport, Guid("DF83857C-ABAD-43D5-B508-DCAB04A84AF3"), TypeIdentifier]
public interface IInstanceFinderUtil2
{
}
