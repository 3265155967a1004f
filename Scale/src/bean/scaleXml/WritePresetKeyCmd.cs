/*
 * Has the same Commands/Command shape as WriteGoodsCmd but is a separate type, and its property
 * only passes values to and from the backing field.
 */
namespace Scale.bean.scaleXml
{
    [System.Xml.Serialization.XmlRoot("Commands")]
    public class WritePresetKeyCmd
    {
        private Command _command;

        [System.Xml.Serialization.XmlElement("Command")]
        public Command command
        {
            get
            {
                return _command;
            }
            set
            {
                this._command = value;
            }
        }
    }
}
