/*
 * Binds an MTTask XML document for XmlSerializer. The TaskID, TaskType, TaskAction, DataFile and
 * OutputFile child elements map one-to-one to properties that only store and return backing
 * fields. Nothing here validates or interprets the values, so callers get the element text as it
 * was read, except TaskType, which the serializer converts to an int.
 */
namespace Scale.bean.scaleXml
{
    [System.Xml.Serialization.XmlRoot("MTTask")]
    public class Tasks
    {
        private string _taskID;
        /// <summary>
        /// A null taskID is left out of serialized output rather than written as an empty element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TaskID")]
        public string taskID
        {
            get
            {
                return _taskID;
            }
            set
            {
                this._taskID = value;
            }
        }

        private int _taskType;
        /// <summary>
        /// A TaskType text that is not an integer makes deserialization throw, and an absent
        /// TaskType leaves 0.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TaskType")]
        public int taskType
        {
            get
            {
                return _taskType;
            }
            set
            {
                this._taskType = value;
            }
        }

        private string _taskAction;
        [System.Xml.Serialization.XmlElement("TaskAction")]
        public string taskAction
        {
            get
            {
                return _taskAction;
            }
            set
            {
                this._taskAction = value;
            }
        }

        private string _dataFile;
        [System.Xml.Serialization.XmlElement("DataFile")]
        public string dataFile
        {
            get
            {
                return _dataFile;
            }
            set
            {
                this._dataFile = value;
            }
        }

        private string _outputFile;

        
        [System.Xml.Serialization.XmlElement("OutputFile")]
        public string outputFile
        {
            get
            {
                return _outputFile;
            }
            set
            {
                this._outputFile = value;
            }
        }
    }
}
