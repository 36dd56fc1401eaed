/*
 * Holds one student record as public fields. XmlSerializer maps these fields to XML elements in
 * the namespace named by the XmlType attribute.
 */
namespace WebOffice.IdCardService {
    using System.Web.Services;
    using System.Xml.Serialization;
    [System.Xml.Serialization.XmlType(Namespace="http://tempuri.org/")]
    public class StudentInfo {
        public int StuId;
        public string StuNum;
        public string StuName;
        public string Sex;
        public string Age;
        public int DeptId;
        public int JobId;
        public string DeptName;
        public string JobName;
        public string Address;
        public string Phone;
        public string Mobile;
        public string Bp;
        public string Resume;
        public string HomePage;
        public string Email;
        public float Balance;
        /// <summary>
        /// Written as a single base64 text element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] StuKey;
        public short DelMark;
    }
}
