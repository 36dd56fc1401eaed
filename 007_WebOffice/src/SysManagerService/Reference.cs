/*
 * Holds two plain data classes that XmlSerializer maps to and from XML elements in the namespace
 * set by each type's XmlType attribute, so their values can be sent in XML messages.
 */
namespace WebOffice.SysManagerService {
    using System.Xml.Serialization;
    using System;
    
    /// <summary>
    /// XmlSerializer turns each public field into a child element named after that field.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class UserInfo {
        
        public int UserId;
        
        public string Name;
        
        public string Sex;
        
        /// <summary>
        /// Dates and times here are strings, so serialization neither parses nor checks their
        /// format.
        /// </summary>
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
        /// With DataType base64Binary, the byte array is written as base64 text.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] LoginKey;
        
        public short DelMark;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class JanitorInfo {
        
        public string StuNum;
        
        /// <summary>
        /// DateTime is a value type, so InTime is always written; if it was never set, it carries
        /// DateTime.MinValue.
        /// </summary>
        public System.DateTime InTime;
        
        public string MemoInfo;
    }
}
