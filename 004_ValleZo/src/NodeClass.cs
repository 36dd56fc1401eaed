namespace ValleZo
{
	/// <summary>
	/// One computer of the room and its current session: the Tag of each DisplayFrm.RightList item.
	/// </summary>
	public class NodeClass
	{
		public int Id;
		public int Type;
		public int SecondType;
		public int GiveState;
		public int PreState;
		public int CurState;
		public int NormalTime;
		public int NetTime;
		public int OtherTime;
		public string Name;
		public string IpAddress;
		public string StuNum;
		public string StuName;
		public string StuPwd;
		public string BeginTime;
		public string EndTime;
		public float Balance;
		public float NormalRate;
		public float NetRate;
		public float OtherRate;
		public float Cost;
	}
}
