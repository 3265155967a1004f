/*
 * Binds an XML element for XmlSerializer. The element's DepartmentID attribute goes to
 * departmentID and its inner text goes to Value, and each property only reads or writes its
 * backing field.
 */
namespace Scale.bean.scaleXml
{
    public class Destination
    {
        private int _departmentID;
        /// <summary>
        /// Because this is an int, an absent attribute deserializes to 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("DepartmentID")]
        public int departmentID
        {
            get
            {
                return _departmentID;
            }
            set
            {
                this._departmentID = value;
            }
        }

        private string _value;
        [System.Xml.Serialization.XmlText]
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                this._value = value;
            }
        }
    }
}
