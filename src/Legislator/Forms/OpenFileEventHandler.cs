/*
 * Delegate for events that pass the sender and a file name.
 */
namespace Legislator.Forms
{
	public delegate void OpenFileEventHandler(object sender, string fileName);
}
