/*
 * Describes a reply with an integer code, a message and a BusinessInfo payload. That payload
 * carries a token string plus arrays of ShopInfo and RoleInfo entries. Both classes only store
 * values behind lowercase properties, with no validation.
 */
namespace Scale.bean
{
    class Userinfo
    {
        private int Code;
        private string Message;
        private BusinessInfo Data;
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

        public BusinessInfo data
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

    class BusinessInfo
    {

        /// <summary>
        /// The token is held as a string and handed back unchanged; nothing here checks or
        /// refreshes it.
        /// </summary>
        private string Token;
        /// <summary>
        /// Both arrays stay null until assigned and are returned by reference, so edits through
        /// shopList or roleInfoList affect the stored arrays.
        /// </summary>
        private ShopInfo[] ShopList;
        private RoleInfo[] RoleInfoList;

        public string token
        {
            get
            {
                return Token;
            }

            set
            {
                Token = value;
            }
        }

        public ShopInfo[] shopList
        {
            get
            {
                return ShopList;
            }

            set
            {
                ShopList = value;
            }
        }

        public RoleInfo[] roleInfoList
        {
            get
            {
                return RoleInfoList;
            }

            set
            {
                RoleInfoList = value;
            }
        }
    }
}
