/*
 * Wraps one Command child under a Commands root, which gives XmlSerializer the document shape
 * Commands/Command.
 */
namespace Scale.bean.scaleXml
{
    [System.Xml.Serialization.XmlRoot("Commands")]
    public class WriteGoodsCmd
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
