/*
 * Maps an XML task report with root element MTTaskResult for XmlSerializer. The root holds the
 * task id, type, times, status, progress, return code and output file, followed by repeated
 * ScaleResults elements. Each ScaleResults wraps one ScaleResult, which carries its own
 * identifiers, times, status and codes plus repeated CommandResults elements. Each CommandResults
 * wraps one CommandResult with command-level fields. XmlSerializer reads and writes only the
 * public properties, so the XmlElement names on them define the document shape, and matching is
 * case-sensitive. Elements missing from the input leave strings null and the integer zero.
 */
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace Scale.bean.scaleXml
{
    /// <summary>
    /// XmlRoot fixes the root element name, so deserializing a document whose root is named
    /// differently fails with an InvalidOperationException.
    /// </summary>
    [XmlRoot("MTTaskResult")]
    public class TaskResult
    {
        /// <summary>
        /// XmlSerializer ignores private fields; only the properties below are serialized.
        /// </summary>
        private string TaskID;
        private string TaskType;
        private string StartTime;
        private string EndTime;
        private string TaskStatus;

        /// <summary>
        /// ProcessPercent is the only int in the model, so its element must hold integer text: a
        /// value such as 45.5, or an empty element, makes deserialization throw. The same element
        /// inside ScaleResult or CommandResult is a string and accepts any text.
        /// </summary>
        private int ProcessPercent;
        private string ReturnCode;
        private string OutputFile;
        private ScaleResults[] scale;

        /// <summary>
        /// Each XmlElement name matches its backing field name, while the property name differs in
        /// case. Renaming a property leaves the XML unchanged, but changing the XmlElement string
        /// changes the format.
        /// </summary>
        [XmlElement("TaskID")]
        public string taskID
        {
            get
            {
                return TaskID;
            }

            set
            {
                TaskID = value;
            }
        }
        [XmlElement("TaskType")]
        public string taskType
        {
            get
            {
                return TaskType;
            }

            set
            {
                TaskType = value;
            }
        }
        [XmlElement("StartTime")]
        public string startTime
        {
            get
            {
                return StartTime;
            }

            set
            {
                StartTime = value;
            }
        }
        [XmlElement("EndTime")]
        public string endTime
        {
            get
            {
                return EndTime;
            }

            set
            {
                EndTime = value;
            }
        }
        [XmlElement("TaskStatus")]
        public string taskStatus
        {
            get
            {
                return TaskStatus;
            }

            set
            {
                TaskStatus = value;
            }
        }
        [XmlElement("ProcessPercent")]
        public int processPercent
        {
            get
            {
                return ProcessPercent;
            }

            set
            {
                ProcessPercent = value;
            }
        }
        [XmlElement("ReturnCode")]
        public string returnCode
        {
            get
            {
                return ReturnCode;
            }

            set
            {
                ReturnCode = value;
            }
        }
        [XmlElement("OutputFile")]
        public string outputFile
        {
            get
            {
                return OutputFile;
            }

            set
            {
                OutputFile = value;
            }
        }
        /// <summary>
        /// XmlElement on an array makes it flat. Each item is written as its own ScaleResults
        /// element directly under the root, with no outer wrapper. On reading, each such sibling
        /// becomes one item, so two siblings give an array of length two.
        /// </summary>
        [XmlElement("ScaleResults")]
        public ScaleResults[] scaleResults
        {
            get
            {
                return scale;
            }

            set
            {
                scale = value;
            }
        }

        

        /// <summary>
        /// Public, like every nested type here, because XmlSerializer handles only public types. It
        /// wraps exactly one ScaleResult, so callers reach the data through
        /// scaleResults[i].scaleResult.
        /// </summary>
        public class ScaleResults
        {
            private ScaleResult result;
            /// <summary>
            /// If the ScaleResult child is absent, scaleResult stays null, so each array item must
            /// be checked before use.
            /// </summary>
            [XmlElement("ScaleResult")]
            public ScaleResult scaleResult
            {
                get
                {
                    return result;
                }

                set
                {
                    result = value;
                }
            }

        }

        /// <summary>
        /// All nine scalar values here are strings, including ProcessPercent, so progress and codes
        /// must be parsed by the caller; only the root-level percent is typed.
        /// </summary>
        public class ScaleResult
        {
            /// <summary>
            /// DeviceID and ScaleNo are the two identifiers a ScaleResult carries; neither is
            /// checked for uniqueness across the array.
            /// </summary>
            private string DeviceID;
            private string ScaleNo;
            private string TaskStatus;
            private string StartTime;
            private string EndTime;
            private string ProcessPercent;
            private string ReturnCode;
            private string ScaleType;
            private string OtherMessage;
            private CommandResults[] commandResult;

            [XmlElement("DeviceID")]
            public string deviceID
            {
                get
                {
                    return DeviceID;
                }

                set
                {
                    DeviceID = value;
                }
            }
            [XmlElement("ScaleNo")]
            public string scaleNo
            {
                get
                {
                    return ScaleNo;
                }

                set
                {
                    ScaleNo = value;
                }
            }
            /// <summary>
            /// TaskStatus, StartTime and EndTime reuse the root's element names but are read from
            /// inside ScaleResult, so each level keeps its own values.
            /// </summary>
            [XmlElement("TaskStatus")]
            public string taskStatus
            {
                get
                {
                    return TaskStatus;
                }

                set
                {
                    TaskStatus = value;
                }
            }
            [XmlElement("StartTime")]
            public string startTime
            {
                get
                {
                    return StartTime;
                }

                set
                {
                    StartTime = value;
                }
            }
            [XmlElement("EndTime")]
            public string endTime
            {
                get
                {
                    return EndTime;
                }

                set
                {
                    EndTime = value;
                }
            }
            [XmlElement("ProcessPercent")]
            public string processPercent
            {
                get
                {
                    return ProcessPercent;
                }

                set
                {
                    ProcessPercent = value;
                }
            }
            [XmlElement("ReturnCode")]
            public string returnCode
            {
                get
                {
                    return ReturnCode;
                }

                set
                {
                    ReturnCode = value;
                }
            }
            [XmlElement("ScaleType")]
            public string scaleType
            {
                get
                {
                    return ScaleType;
                }

                set
                {
                    ScaleType = value;
                }
            }
            [XmlElement("OtherMessage")]
            public string otherMessage
            {
                get
                {
                    return OtherMessage;
                }

                set
                {
                    OtherMessage = value;
                }
            }
            /// <summary>
            /// Flattened like scaleResults: each array item is one CommandResults element placed
            /// directly inside ScaleResult.
            /// </summary>
            [XmlElement("CommandResults")]
            public CommandResults[] commandResults
            {
                get
                {
                    return commandResult;
                }

                set
                {
                    commandResult = value;
                }
            }

            /// <summary>
            /// Wraps one CommandResult, the same way ScaleResults wraps ScaleResult.
            /// </summary>
            public class CommandResults
            {
                private CommandResult result;
                /// <summary>
                /// An absent CommandResult child leaves commandResult null.
                /// </summary>
                [XmlElement("CommandResult")]
                public CommandResult commandResult
                {
                    get
                    {
                        return result;
                    }

                    set
                    {
                        result = value;
                    }
                }

            }

            /// <summary>
            /// Thirteen string values per command; none is converted, so counts and times remain
            /// text.
            /// </summary>
            public class CommandResult
            {
                private string CommandID;
                private string CommandText;
                private string Control;
                private string TaskStatus;
                private string StartTime;
                private string EndTime;
                private string ProcessPercent;
                private string Succeeded;
                private string Failed;
                private string Total;
                private string ReturnCode;
                private string OtherMessage;
                private string DataFile;

                [XmlElement("CommandID")]
                public string commandID
                {
                    get
                    {
                        return CommandID;
                    }

                    set
                    {
                        CommandID = value;
                    }
                }
                /// <summary>
                /// CommandText is stored as the element's text; XmlSerializer unescapes entities on
                /// read and escapes them on write, so characters like &lt; round-trip.
                /// </summary>
                [XmlElement("CommandText")]
                public string commandText
                {
                    get
                    {
                        return CommandText;
                    }

                    set
                    {
                        CommandText = value;
                    }
                }
                /// <summary>
                /// Control is another free-text value, with no set of allowed values enforced.
                /// </summary>
                [XmlElement("Control")]
                public string control
                {
                    get
                    {
                        return Control;
                    }

                    set
                    {
                        Control = value;
                    }
                }
                [XmlElement("TaskStatus")]
                public string taskStatus
                {
                    get
                    {
                        return TaskStatus;
                    }

                    set
                    {
                        TaskStatus = value;
                    }
                }
                [XmlElement("StartTime")]
                public string startTime
                {
                    get
                    {
                        return StartTime;
                    }

                    set
                    {
                        StartTime = value;
                    }
                }
                [XmlElement("EndTime")]
                public string endTime
                {
                    get
                    {
                        return EndTime;
                    }

                    set
                    {
                        EndTime = value;
                    }
                }
                [XmlElement("ProcessPercent")]
                public string processPercent
                {
                    get
                    {
                        return ProcessPercent;
                    }

                    set
                    {
                        ProcessPercent = value;
                    }
                }
                /// <summary>
                /// Succeeded, Failed and Total are strings, so arithmetic on them needs parsing
                /// first: concatenating "3" and "1" gives "31", not 4.
                /// </summary>
                [XmlElement("Succeeded")]
                public string succeeded
                {
                    get
                    {
                        return Succeeded;
                    }

                    set
                    {
                        Succeeded = value;
                    }
                }
                [XmlElement("Failed")]
                public string failed
                {
                    get
                    {
                        return Failed;
                    }

                    set
                    {
                        Failed = value;
                    }
                }
                [XmlElement("Total")]
                public string total
                {
                    get
                    {
                        return Total;
                    }

                    set
                    {
                        Total = value;
                    }
                }
                /// <summary>
                /// ReturnCode appears at the root, ScaleResult and CommandResult levels as separate
                /// values, and nothing here links them.
                /// </summary>
                [XmlElement("ReturnCode")]
                public string returnCode
                {
                    get
                    {
                        return ReturnCode;
                    }

                    set
                    {
                        ReturnCode = value;
                    }
                }
                [XmlElement("OtherMessage")]
                public string otherMessage
                {
                    get
                    {
                        return OtherMessage;
                    }

                    set
                    {
                        OtherMessage = value;
                    }
                }
                /// <summary>
                /// DataFile, like the root's OutputFile, is only a string; this type neither opens
                /// nor checks any file.
                /// </summary>
                [XmlElement("DataFile")]
                public string dataFile
                {
                    get
                    {
                        return DataFile;
                    }

                    set
                    {
                        DataFile = value;
                    }
                }
            }
        }
    }
}
