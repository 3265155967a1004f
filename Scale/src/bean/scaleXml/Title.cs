/*
 * Binds an XML element that has a Language attribute and text content. XmlSerializer puts the
 * attribute into language and the inner text into Value, with no checking of either.
 */
using System;

namespace Scale.bean.scaleXml
{
    public class Title
    {
        private string _language;
        [System.Xml.Serialization.XmlAttribute("Language")]
        public String language
        {
            get
            {
                return _language;
            }
            set
            {
                this._language = value;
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
