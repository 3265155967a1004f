/*
 * Models the Data document that carries item records for scales, read and written through
 * XmlSerializer. Goods holds the repeated Item elements; each ItemXml carries a PLU number, target
 * scale and connection fields, and wrapper objects for alternative IDs, descriptions, date
 * offsets, prices and label formats. Each wrapper holds one inner element, and the inner types
 * keep their settings in XML attributes with the main value as the element text. Every value
 * except the PLU is a string, so nothing is checked or converted when the XML is read.
 */
using System;
using System.Xml.Serialization;

namespace Scale.bean.scaleXml
{
    [XmlRoot("Data")]
    public class Goods
    {
        private ItemXml[] _Item;

        /// <summary>
        /// Because the array uses XmlElement rather than XmlArray, Item elements sit directly under
        /// Data, one per goods record, with no extra wrapper element.
        /// </summary>
        [XmlElement("Item")]
        public ItemXml[] item
        {
            get { return this._Item; }
            set { this._Item = value; }
        }
    }

    public class ItemXml
    {
        /// <summary>
        /// PLU is the only numeric field in this file; a missing PLU element reads as 0 and
        /// non-numeric text fails deserialization.
        /// </summary>
        private int _PLU;
        /// <summary>
        /// ScaleNo is a string here but an int in ScaleXml, so items carry it through without
        /// parsing while device entries must hold a valid integer.
        /// </summary>
        private string _ScaleNo;
        private string _ScaleType;
        private string _ConnectType;
        /// <summary>
        /// Each of these five objects wraps one inner element, giving nested XML such as ItemPrices
        /// containing ItemPrice; a missing wrapper element leaves the property null, so readers
        /// must check before reaching inside.
        /// </summary>
        private AlternativeItemIDs _AlternativeItemIDs;
        private Descriptions _Descriptions;
        private Dates _Dates;
        private ItemPrices _ItemPrices;
        private LabelFormats _LabelFormats;


        [XmlElement("PLU")]
        public int plu
        {
            get { return this._PLU; }
            set { this._PLU = value; }
        }

        [XmlElement("ScaleNo")]
        public string scaleNo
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

        [XmlElement("AlternativeItemIDs")]
        public AlternativeItemIDs alternativeItemIDs
        {
            get { return this._AlternativeItemIDs; }
            set { this._AlternativeItemIDs = value; }
        }

        [XmlElement("Descriptions")]
        public Descriptions descriptions
        {
            get { return this._Descriptions; }
            set { this._Descriptions = value; }
        }

        [XmlElement("Dates")]
        public Dates dates
        {
            get { return this._Dates; }
            set { this._Dates = value; }
        }

        [XmlElement("ItemPrices")]
        public ItemPrices itemPrices
        {
            get { return this._ItemPrices; }
            set { this._ItemPrices = value; }
        }

        [XmlElement("LabelFormats")]
        public LabelFormats labelFormats
        {
            get { return this._LabelFormats; }
            set { this._LabelFormats = value; }
        }
    }

    /// <summary>
    /// Holds one AlternativeItemID as plain element text; the plural name matches the XML tag, not
    /// a collection.
    /// </summary>
    public class AlternativeItemIDs
    {
        private string _AlternativeItemID;

        [XmlElement("AlternativeItemID")]
        public string alternativeItemID
        {
            get { return this._AlternativeItemID; }
            set { this._AlternativeItemID = value; }
        }
    }

    /// <summary>
    /// Only one Description is modeled inside Descriptions, as a single object rather than an
    /// array.
    /// </summary>
    public class Descriptions
    {
        private Description _Description;

        [XmlElement("Description")]
        public Description description
        {
            get { return this._Description; }
            set { this._Description = value; }
        }
    }

    /// <summary>
    /// One text entry for the item: ID, Language, Type and Index are attributes on the Description
    /// element and the text itself sits between its tags.
    /// </summary>
    public class Description
    {
        private string _ID;
        private string _Language;
        private string _Type;
        private string _Index;
        private string _Value;

        [XmlAttribute(AttributeName = "ID")]
        public string id
        {
            get { return this._ID; }
            set { this._ID = value; }
        }

        [XmlAttribute(AttributeName = "Language")]
        public string language
        {
            get { return this._Language; }
            set { this._Language = value; }
        }

        [XmlAttribute(AttributeName = "Type")]
        public string type
        {
            get { return this._Type; }
            set { this._Type = value; }
        }

        [XmlAttribute(AttributeName = "Index")]
        public string index
        {
            get { return this._Index; }
            set { this._Index = value; }
        }
        /// <summary>
        /// XmlText maps the element's inner text, e.g. &lt;Description
        /// Index="1"&gt;Apple&lt;/Description&gt; sets index to 1 and Value to Apple.
        /// </summary>
        [XmlText]
        public string Value
        {
            get { return this._Value; }
            set { this._Value = value; }
        }
    }

    public class Dates
    {
        private Dateoffset _Dateoffset;

        [XmlElement("Dateoffset")]
        public Dateoffset dateoffset
        {
            get { return this._Dateoffset; }
            set { this._Dateoffset = value; }
        }
    }

    /// <summary>
    /// Date offset entry: Type, PrintFormat, UnitOfOffset and PrintEnabled are attributes and the
    /// offset amount is the element text, all kept as strings with no parsing.
    /// </summary>
    public class Dateoffset
    {
        private string _Type;
        private string _PrintFormat;
        private string _UnitOfOffset;
        private string _PrintEnabled;
        private string _Value;

        [XmlAttribute(AttributeName = "Type")]
        public string type
        {
            get { return this._Type; }
            set { this._Type = value; }
        }

        [XmlAttribute(AttributeName = "PrintFormat")]
        public string printFormat
        {
            get { return this._PrintFormat; }
            set { this._PrintFormat = value; }
        }

        [XmlAttribute(AttributeName = "UnitOfOffset")]
        public string unitOfOffset
        {
            get { return this._UnitOfOffset; }
            set { this._UnitOfOffset = value; }
        }

        [XmlAttribute(AttributeName = "PrintEnabled")]
        public string printEnabled
        {
            get { return this._PrintEnabled; }
            set { this._PrintEnabled = value; }
        }

        [XmlText]
        public string Value
        {
            get { return this._Value; }
            set { this._Value = value; }
        }
    }

    /// <summary>
    /// ItemPrices holds one ItemPrice, not a list.
    /// </summary>
    public class ItemPrices
    {
        private ItemPrice _ItemPrice;

        [XmlElement("ItemPrice")]
        public ItemPrice itemPrice
        {
            get { return this._ItemPrice; }
            set { this._ItemPrice = value; }
        }
    }

    /// <summary>
    /// One price for the item; the attributes describe unit, quantity, currency and override or
    /// discount flags, and the price itself is the element text, kept as a string so its written
    /// form passes through unchanged.
    /// </summary>
    public class ItemPrice
    {
        private string _Index;
        private string _UnitOfMeasureCode;
        private string _UnitDes;
        private string _PriceOverrideFlag;
        private string _DiscountFlag;
        private string _Quantity;
        private string _Currency;
        private string _Value;

        [XmlAttribute(AttributeName = "Index")]
        public string index
        {
            get { return this._Index; }
            set { this._Index = value; }
        }

        [XmlAttribute(AttributeName = "UnitOfMeasureCode")]
        public string unitOfMeasureCode
        {
            get { return this._UnitOfMeasureCode; }
            set { this._UnitOfMeasureCode = value; }
        }

        [XmlAttribute(AttributeName = "UnitDes")]
        public string unitDes
        {
            get { return this._UnitDes; }
            set { this._UnitDes = value; }
        }

        [XmlAttribute(AttributeName = "PriceOverrideFlag")]
        public string priceOverrideFlag
        {
            get { return this._PriceOverrideFlag; }
            set { this._PriceOverrideFlag = value; }
        }

        [XmlAttribute(AttributeName = "DiscountFlag")]
        public string discountFlag
        {
            get { return this._DiscountFlag; }
            set { this._DiscountFlag = value; }
        }

        [XmlAttribute(AttributeName = "Quantity")]
        public string quantity
        {
            get { return this._Quantity; }
            set { this._Quantity = value; }
        }

        [XmlAttribute(AttributeName = "Currency")]
        public string currency
        {
            get { return this._Currency; }
            set { this._Currency = value; }
        }

        [XmlText]
        public string Value
        {
            get { return this._Value; }
            set { this._Value = value; }
        }
    }

    public class LabelFormats
    {
        private LabelFormatID _LabelFormatID;

        [XmlElement("LabelFormatID")]
        public LabelFormatID labelFormatID
        {
            get { return this._LabelFormatID; }
            set { this._LabelFormatID = value; }
        }
    }


    /// <summary>
    /// Pairs an Index attribute with the format identifier as element text, e.g. &lt;LabelFormatID
    /// Index="1"&gt;5&lt;/LabelFormatID&gt;.
    /// </summary>
    public class LabelFormatID
    {
        private string _Index;
        private string _Value;

        [XmlAttribute(AttributeName = "Index")]
        public string index
        {
            get { return this._Index; }
            set { this._Index = value; }
        }

        [XmlText]
        public string Value
        {
            get { return this._Value; }
            set { this._Value = value; }
        }
    }
}
