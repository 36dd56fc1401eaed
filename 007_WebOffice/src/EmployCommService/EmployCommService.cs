/*
 * Defines two data-only records, one for a company and one for a person, with no methods.
 * XmlSerializer writes and reads their public fields as XML elements in the namespace given by
 * each XmlType attribute. Because the classes hold only fields, renaming a field or changing its
 * type changes the XML shape that both sides of an exchange must agree on.
 */
namespace WebOffice.EmployCommService {
    using System;
    using System.Web.Services;
    using System.Xml.Serialization;
    [System.Xml.Serialization.XmlType(Namespace="http://tempuri.org/")]
    public class CompanyCls {
        public int CompanyId;
        public string Name;
        public string Address;
        public string Phone;
        public string Fax;
        public string Description;
        public int DeledMark;
    }
    [System.Xml.Serialization.XmlType(Namespace="http://tempuri.org/")]
    public class UserInfo {
        public int UserId;
        public string Name;
        public string Sex;
        public int Age;
        public System.DateTime Birth;
        public int DeptId;
        public int JobId;
        public string OfficePhone;
        public string Extension;
        public string HomePhone;
        public string Mobile;
        public string Bp;
        public string HomeAddress;
        public string OfficeAddress;
        public string Email;
        public string HomePage;
        public string Nick;
        public string Interest;
        /// <summary>
        /// Serialized as one base64 text element rather than one element per byte.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Picture;
        public string ManageArea;
        public string Rank;
        public string Nation;
        public string NativePlace;
        public string BirthDay;
        public string BeginWorkTime;
        public string Edulevel;
        public string NowWorkTime;
        public string InParty;
        /// <summary>
        /// Declared as short here, while the company record uses int for its field of the same
        /// name.
        /// </summary>
        public short DeledMark;
        public string LoginName;
        /// <summary>
        /// Carried as base64 text, in the same way as Picture.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] LoginKey;
    }
}
