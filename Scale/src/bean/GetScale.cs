/*
 * Holds a reply made of an integer code, a message and an array of Scales records, each record
 * holding ten string values. Every type here only stores values. The private fields can be reached
 * only through the lowercase properties, so anything that fills them by name must use the
 * lowercase names. Nothing is validated or converted, and unset members keep their defaults: null
 * for the strings and the array, zero for the code.
 */
namespace Scale.bean
{
    /// <summary>
    /// The data getter returns the stored array itself, so changes made through it are seen by
    /// every holder of the same object.
    /// </summary>
    class GetScale
    {
         int Code;
         string Message;
         /// <summary>
         /// Stays null until assigned, so callers iterating data must handle null as well as an
         /// empty array.
         /// </summary>
         Scales[] Data;

        public int code
        {
            get
            {
                return Code;
            }

            set
            {
                Code = value;
            }
        }

        public string message
        {
            get
            {
                return Message;
            }

            set
            {
                Message = value;
            }
        }

        public Scales[] data
        {
            get
            {
                return Data;
            }

            set
            {
                Data = value;
            }
        }
    }

    internal class Scales
    {
        /// <summary>
        /// All ten values, including the port and the number, are strings, so any numeric use
        /// requires parsing by the caller.
        /// </summary>
        private string ScaleShopId;
        private string ScaleId;
        private string ScaleNickName;
        private string ScaleName;
        private string ScaleNo;
        private string IdCode;
        private string ScaleIp;
        private string ScalePort;
        private string Remarks;
        private string ScaleType;

        public string scaleShopId
        {
            get
            {
                return ScaleShopId;
            }

            set
            {
                ScaleShopId = value;
            }
        }

        public string scaleId
        {
            get
            {
                return ScaleId;
            }

            set
            {
                ScaleId = value;
            }
        }

        public string scaleNickName
        {
            get
            {
                return ScaleNickName;
            }

            set
            {
                ScaleNickName = value;
            }
        }

        public string scaleName
        {
            get
            {
                return ScaleName;
            }

            set
            {
                ScaleName = value;
            }
        }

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

        public string idCode
        {
            get
            {
                return IdCode;
            }

            set
            {
                IdCode = value;
            }
        }

        public string scaleIp
        {
            get
            {
                return ScaleIp;
            }

            set
            {
                ScaleIp = value;
            }
        }

        public string scalePort
        {
            get
            {
                return ScalePort;
            }

            set
            {
                ScalePort = value;
            }
        }

        public string remarks
        {
            get
            {
                return Remarks;
            }

            set
            {
                Remarks = value;
            }
        }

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
    }
   
}
