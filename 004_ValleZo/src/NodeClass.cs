using System;
using System.Security.Cryptography;
using System.Text;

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

		/// <summary>The student's password as Record.txt keeps it: protected with the current user's data protection key, in base 64.</summary>
		public static string ProtectPwd(string Pwd)
		{
			return Convert.ToBase64String(ProtectedData.Protect(Encoding.Default.GetBytes(Pwd.Trim()), null, DataProtectionScope.CurrentUser));
		}

		/// <summary>The password that ProtectPwd wrote into Record.txt.</summary>
		public static string UnprotectPwd(string Text)
		{
			return Encoding.Default.GetString(ProtectedData.Unprotect(Convert.FromBase64String(Text), null, DataProtectionScope.CurrentUser));
		}
	}
}
