/*
 * Holds plain data classes that XmlSerializer maps by public field name to the service's XML
 * types, with the namespace set by XmlTypeAttribute. UserInfo carries one user record and
 * JanitorInfo a short entry with a time and a memo.
 */
using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;


namespace VidioRoom.SysManagerService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public class UserInfo {

        public int UserId;

        public string Name;

        public string Sex;

        public string BirthDay;

        public int DeptId;

        public int JobId;

        public string DeptName;

        public string JobName;

        public string OfficeAddress;

        public string HomeAddress;

        public string OfficePhone;

        public string HomePhone;

        public string Mobile;

        public string Bp;

        public string BeginWorkTime;

        public string NowWorkTime;

        public string EduLevel;

        public string InParty;

        public string Nick;

        public string Rank;

        public string Nation;

        public string NativePlace;

        public string Email;

        public string ManageArea;

        public string LoginName;

        /// <summary>
        /// Travels as base64 text in XML and is a byte array in code.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] LoginKey;

        public short DelMark;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public class JanitorInfo {

        public string StuNum;

        /// <summary>
        /// Serialized as an XML dateTime value.
        /// </summary>
        public System.DateTime InTime;

        public string MemoInfo;
    }
}
