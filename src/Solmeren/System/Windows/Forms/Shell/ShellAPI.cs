/*
 * Managed mirrors of Win32 network-resource enumeration constants and the recycle-bin query
 * structure, laid out for interop.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace System.Windows.Forms.Shell
{
	public delegate void PathChangedEventHandler(string path);
	public enum ResourceScope
	{
		/// <summary>
		/// Starts at 1, so the members after it take the values 2 through 5.
		/// </summary>
		RESOURCE_CONNECTED = 1,
		RESOURCE_GLOBALNET,
		RESOURCE_REMEMBERED,  // Not enumerated
		RESOURCE_RECENT,    // Not enumerated
		RESOURCE_CONTEXT
	};

	public enum ResourceType
	{
		RESOURCETYPE_ANY,
		RESOURCETYPE_DISK,
		RESOURCETYPE_PRINT,
		RESOURCETYPE_RESERVED
	};

	public enum ResourceUsage
	{
		RESOURCEUSAGE_CONNECTABLE = 0x00000001,
		RESOURCEUSAGE_CONTAINER = 0x00000002,
		RESOURCEUSAGE_NOLOCALDEVICE = 0x00000004,
		RESOURCEUSAGE_SIBLING = 0x00000008,
		RESOURCEUSAGE_ATTACHED = 0x00000010,
		/// <summary>
		/// Combines 0x1, 0x2 and 0x10 into 0x13, leaving out NOLOCALDEVICE and SIBLING.
		/// </summary>
		RESOURCEUSAGE_ALL = (RESOURCEUSAGE_CONNECTABLE | RESOURCEUSAGE_CONTAINER | RESOURCEUSAGE_ATTACHED)
	};

	/// <summary>
	/// Pack = 1 removes padding, so the two 8-byte counters follow cbSize directly, giving 20 bytes
	/// in total.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SHQUERYRBINFO
	{
		public uint cbSize;
		public ulong i64Size;
		public ulong i64NumItems;
	}
}
