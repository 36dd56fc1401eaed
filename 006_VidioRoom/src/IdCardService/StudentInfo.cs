/*
 * Holds one student's record as public fields that XmlSerializer maps to XML elements; it only
 * carries data and has no behavior.
 */
namespace VidioRoom.IdCardService {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    

    /// <summary>
    /// Puts this type's serialized XML in the given namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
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
        /// The key bytes are written as base64 text inside their XML element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] StuKey;
        
        public short DelMark;
    }
}
