/*
 * Describes the Devices XML document that lists scales, for XmlSerializer. DeviceList holds the
 * repeated Scale elements, each a ScaleXml with an identifier, number, type, decimal digits and a
 * data file path. ScaleXml nests ConnectParams, which holds NetworkParams, whose port, address and
 * type are written as attributes instead of child elements.
 */
using System;
using System.Xml.Serialization;

namespace Scale.bean.scaleXml
{
    [XmlRoot("Devices")]
    public class DeviceList
    {
        private ScaleXml[] _Scale;

        /// <summary>
        /// XmlElement on an array makes each Scale element a direct child of Devices, with no
        /// wrapping list element.
        /// </summary>
        [XmlElement("Scale")]
        public ScaleXml[] Scale
        {
            get { return this._Scale; }
            set { this._Scale = value; }
        }
    }

    public class ScaleXml
    {
        private string _DeviceID;
        private int _ScaleNo;
        private string _ScaleType;
        private string _ConnectType;
        private ConnectParams _ConnectParams;
        private string _DecimalDigits;
        private string _DataFile;


        [XmlElement("DeviceID")]
        public string deviceId
        {
            get { return this._DeviceID; }
            set { this._DeviceID = value; }
        }

        /// <summary>
        /// scaleNo is an int, so a missing element reads as 0 and non-numeric text makes
        /// deserialization fail.
        /// </summary>
        [XmlElement("ScaleNo")]
        public int scaleNo
        {
            get { return this._ScaleNo; }
            set { this._ScaleNo = value; }
        }

        [XmlElement("ScaleType")]
        public string scaleType
        {
            get { return this._ScaleType; }
            set { this._ScaleType = value; }
        }

        [XmlElement("ConnectType")]
        public string connectType
        {
            get { return this._ConnectType; }
            set { this._ConnectType = value; }
        }

        [XmlElement("ConnectParams")]
        public ConnectParams connectParams
        {
            get { return this._ConnectParams; }
            set { this._ConnectParams = value; }
        }

        /// <summary>
        /// Decimal digits are kept as text and are not parsed or range-checked here.
        /// </summary>
        [XmlElement("DecimalDigits")]
        public string decimalDigits
        {
            get { return this._DecimalDigits; }
            set { this._DecimalDigits = value; }
        }

        [XmlElement("DataFile")]
        public string dataFile
        {
            get { return this._DataFile; }
            set { this._DataFile = value; }
        }

    }

    public class ConnectParams
    {
        private NetworkParams _NetworkParams;

        [XmlElement("NetworkParams")]
        public NetworkParams networkParams
        {
            get { return this._NetworkParams; }
            set { this._NetworkParams = value; }
        }
    }

    public class NetworkParams
    {
        private int _Port;
        private string _Address;
        private string _Type;
        /// <summary>
        /// These three map to attributes on one element, e.g. &lt;NetworkParams Port="..."
        /// Address="..." Type="..."/&gt;; a missing Port attribute reads as 0.
        /// </summary>
        [XmlAttribute(AttributeName = "Port")]
        public int port
        {
            get { return this._Port; }
            set { this._Port = value; }
        }

        [XmlAttribute(AttributeName = "Address")]
        public string address
        {
            get { return this._Address; }
            set { this._Address = value; }
        }
        [XmlAttribute(AttributeName = "Type")]
        public string type
        {
            get { return this._Type; }
            set { this._Type = value; }
        }
    }
}
