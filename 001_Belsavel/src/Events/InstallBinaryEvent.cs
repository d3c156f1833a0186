/*
 * Event carrying a binary id; its only constructor takes the id.
 */
namespace Belsavel.Events
{
	internal class InstallBinaryEvent
	{
		public InstallBinaryEvent(int binaryId)
		{
			this.BinaryId = binaryId;
		}

		public int BinaryId { get; set; }
	}
}
