/*
 * Holds one student record as public fields that XmlSerializer reads and writes as XML, one
 * element per field, in the namespace set on the type.
 */
namespace Janitor.IdCardService {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class StudentInfo {
        
        /// <summary>
        /// Value-type fields such as this one are always written, as 0 when never set.
        /// </summary>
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
        /// The byte array travels as base64 text; when it is null, no element is written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] StuKey;
        
        public short DelMark;
        
    }

}
