// Data classes of the stand-in services (SysManagerService.UserInfo/JanitorInfo, IdCardService.StudentInfo), field names as the clients' copies.
using System;

namespace UnionStubs
{
	public class UserInfo
	{
		public int UserId;
		public string Name, Sex, BirthDay;
		public int DeptId, JobId;
		public string DeptName, JobName, OfficeAddress, HomeAddress, OfficePhone, HomePhone, Mobile, Bp, BeginWorkTime, NowWorkTime, EduLevel, InParty, Nick, Rank, Nation, NativePlace, Email, ManageArea, LoginName;
		public byte[] LoginKey;
		public short DelMark;
	}

	public class JanitorInfo
	{
		public string StuNum;
		public DateTime InTime;
		public string MemoInfo;
	}

	public class StudentInfo
	{
		public int StuId;
		public string StuNum, StuName, Sex, Age;
		public int DeptId, JobId;
		public string DeptName, JobName, Address, Phone, Mobile, Bp, Resume, HomePage, Email;
		public float Balance;
		public byte[] StuKey;
		public short DelMark;
	}
}
