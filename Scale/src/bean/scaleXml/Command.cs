/*
 * Maps a Command XML element for XmlSerializer: each private field backs one public property that
 * reads or writes the child element named in its attribute, so property names can be lower-case
 * while the XML keeps its own capitalized tags.
 */
using System.Xml.Serialization;

namespace Scale.bean.scaleXml
{
    [XmlRoot("Command")]
    public class Command
    {
        private string _CommandText;
        private string _CommandID;
        private string _Control;
        private bool _ClearData;
        private string _DataFile;

        [XmlElement("CommandText")]
        public string commandText
        {
            get { return this._CommandText; }
            set { this._CommandText = value; }
        }

        [XmlElement("CommandID")]
        public string commandID
        {
            get { return this._CommandID; }
            set { this._CommandID = value; }
        }

        [XmlElement("Control")]
        public string control
        {
            get { return this._Control; }
            set { this._Control = value; }
        }

        /// <summary>
        /// XmlSerializer writes this as true or false and rejects any other text when reading.
        /// </summary>
        [XmlElement("ClearData")]
        public bool clearData
        {
            get { return this._ClearData; }
            set { this._ClearData = value; }
        }

        [XmlElement("DataFile")]
        public string dataFile
        {
            get { return this._DataFile; }
            set { this._DataFile = value; }
        }
    }
}
