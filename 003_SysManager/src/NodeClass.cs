namespace SysManager
{
	/// <summary>
	/// 001's DataQuery.NodeClass with the second type code that 003's tree nodes carry.
	/// </summary>
	public class NodeClass : DataQuery.NodeClass
	{
		public int SecondType;
	}
}
