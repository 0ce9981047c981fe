/*
 * Declares one parameterless operation for closing QuickBooks in the background that returns an
 * unsigned result code.
 */
namespace QBCloser.Interfaces
{
	public interface IQBCloserUtil
	{
		uint CloseQBInBackground();
	}
}
