/*
 * Models a Data document of preset key definitions for XmlSerializer. PresetKeys holds one
 * PresetDefinition, whose Type is an attribute and which contains a PresetPage with a numeric ID
 * and a flat run of PresetKey elements. Each PresetKey places one key by page, key number, row,
 * column and level, with destination and title as nested elements.
 */
using System;
using System.Xml.Serialization;

namespace Scale.bean.scaleXml
{
    [XmlRoot("Data")]
    public class PresetKeys
    {
        private PresetDefinition _PresetDefinition;

        [XmlElement("PresetDefinition")]
        public PresetDefinition presetDefinition
        {
            get { return this._PresetDefinition; }
            set { this._PresetDefinition = value; }
        }
    }

    public class PresetDefinition
    {
        private string _Type;
        private PresetPage _PresetPage;
        private PresetKey[] _PresetKey;

        /// <summary>
        /// Type is an XML attribute here but a child element in PresetKey, so the two are written
        /// differently in the same document.
        /// </summary>
        [XmlAttribute("Type")]
        public string Type
        {
            get { return this._Type; }
            set { this._Type = value; }
        }
        [XmlElement("PresetPage")]
        public PresetPage presetPage
        {
            get { return this._PresetPage; }
            set { this._PresetPage = value; }
        }

        /// <summary>
        /// Repeated PresetKey elements appear directly under PresetDefinition, next to PresetPage,
        /// with no list wrapper.
        /// </summary>
        [XmlElement("PresetKey")]
        public PresetKey[] presetKey
        {
            get { return this._PresetKey; }
            set { this._PresetKey = value; }
        }
    }

    public class PresetPage
    {
        private int _ID;

        [XmlElement("ID")]
        public int id
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
    }

    public class PresetKey
    {
        /// <summary>
        /// All position fields are ints: a missing element reads as 0 and non-numeric text makes
        /// deserialization fail, so a key without Row or Column lands at 0.
        /// </summary>
        private int _PageID;
        private string _Type;
        private int _KeyNo;
        private int _Row;
        private int _Column;
        private int _Level;
        private int _KeyCount;
        private Destination _Destination;
        private Title _Title;
        [XmlElement("PageID")]
        public int pageID
        {
            get { return this._PageID; }
            set { this._PageID = value; }
        }
        [XmlElement("Type")]
        public string type
        {
            get { return this._Type; }
            set { this._Type = value; }
        }
        [XmlElement("KeyNo")]
        public int keyNo
        {
            get { return this._KeyNo; }
            set { this._KeyNo = value; }
        }
        [XmlElement("Row")]
        public int row
        {
            get { return this._Row; }
            set { this._Row = value; }
        }
        [XmlElement("Column")]
        public int column
        {
            get { return this._Column; }
            set { this._Column = value; }
        }
        [XmlElement("Level")]
        public int level
        {
            get { return this._Level; }
            set { this._Level = value; }
        }
        [XmlElement("KeyCount")]
        public int keyCount
        {
            get { return this._KeyCount; }
            set { this._KeyCount = value; }
        }
        [XmlElement("Destination")]
        public Destination destination
        {
            get { return this._Destination; }
            set { this._Destination = value; }
        }
        [XmlElement("Title")]
        public Title title
        {
            get { return this._Title; }
            set { this._Title = value; }
        }
    }
}
