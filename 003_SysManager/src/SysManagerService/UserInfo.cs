using System;
using System.Management;
using System.Xml.Serialization;

namespace SysManager.SysManagerService
{
	
	/// <summary>
	///当前用户信息的结构类型
	/// </summary>
	[XmlType(Namespace="http://tempuri.org/")]
	public class UserInfo
	{
		/// <summary>
		/// 用户编号
		/// </summary>
		public int UserId;
		/// <summary>
		/// 姓名
		/// </summary>
		public string  Name;
		/// <summary>
		/// 性别
		/// </summary>
		public string  Sex;
		/// <summary>
		/// 生日
		/// </summary>
		public string  BirthDay;
		/// <summary>
		/// 部门编号
		/// </summary>
		public int  DeptId;
		/// <summary>
		/// 职务编号
		/// </summary>
		public int JobId;
		/// <summary>
		/// 部门名称
		/// </summary>
		public string  DeptName;
		/// <summary>
		/// 职务名称
		/// </summary>
		public string  JobName;
		/// <summary>
		/// 公司地址
		/// </summary>
		public string  OfficeAddress;
		/// <summary>
		/// 家庭地址
		/// </summary>
		public string  HomeAddress;
		/// <summary>
		/// 公司电话
		/// </summary>
		public string  OfficePhone;
		/// <summary>
		/// 家庭电话
		/// </summary>
		public string  HomePhone;
		/// <summary>
		/// 手机
		/// </summary>
		public string  Mobile;
		/// <summary>
		/// 手提
		/// </summary>
		public string  Bp;
		/// <summary>
		/// 开始工作时间
		/// </summary>
		public string  BeginWorkTime;
		/// <summary>
		/// 现在开始工作时间
		/// </summary>
		public string  NowWorkTime;
		/// <summary>
		/// 文化程度
		/// </summary>
		public string  EduLevel;
		/// <summary>
		/// 是否是党员
		/// </summary>
		public string  InParty;
		/// <summary>
		/// 昵称
		/// </summary>
		public string  Nick;
		/// <summary>
		/// 军衔
		/// </summary>
		public string  Rank;
		/// <summary>
		/// 民族
		/// </summary>
		public string  Nation;
		/// <summary>
		/// 籍贯
		/// </summary>
		public string  NativePlace;
		/// <summary>
		/// 电子邮箱
		/// </summary>
		public string  Email;
		/// <summary>
		/// 管理范围
		/// </summary>
		public string  ManageArea;
		/// <summary>
		/// 注册用户名
		/// </summary>
		public string  LoginName;
		/// <summary>
		/// 密钥
		/// </summary>
		[XmlElement(DataType="base64Binary")]
		public byte [] LoginKey;
		/// <summary>
		/// 删除标志位
		/// </summary>
		public short DelMark;
	}

	/// <summary>
	///带班信息的结构类型
	/// </summary>
	[XmlType(Namespace="http://tempuri.org/")]
	public class JanitorInfo
	{
		/// <summary>
		/// 班值人的用户编号
		/// </summary>
		public string StuNum;
		/// <summary>
		/// 时间
		/// </summary>
		public DateTime InTime;
		/// <summary>
		/// 备注信息
		/// </summary>
		public string MemoInfo;
	}
}
