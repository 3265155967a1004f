/*
 * Models a nested reply: ShopBackInfo carries an integer code, a message and one BackData.
 * BackData in turn groups a ShopInfo, a role string, an Account, an equipment string and a
 * Business. Account and Business hold only strings, so times, flags and status values arrive as
 * text, and any parsing or comparison is left to callers. No class here validates input: each
 * getter returns its backing field unchanged and each setter overwrites it, so unset members
 * remain null, or zero for the code. Property names are lowercase while fields are capitalized or
 * renamed, so name-based mapping follows the property names.
 */
namespace Scale.bean
{
    /// <summary>
    /// Unlike GetScale, data here is a single object rather than an array, so a reply without it
    /// leaves data null.
    /// </summary>
    class ShopBackInfo
    {
        int Code;
        string Message;
        BackData Data;

        /// <summary>
        /// Holds the reply status as an int; an unset value reads as zero, which can't be told
        /// apart from an explicit zero.
        /// </summary>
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

        public BackData data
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


    /// <summary>
    /// Three properties use names that differ from their fields: shop reads Info, account reads
    /// accountInfo and business reads businessInfo. Renaming a property changes the name any
    /// name-based binding looks for, while renaming a field does not.
    /// </summary>
    class BackData
    {
        /// <summary>
        /// ShopInfo is the same type BusinessInfo lists in shopList, so both replies share one shop
        /// shape.
        /// </summary>
        ShopInfo Info;
        string Role;
        /// <summary>
        /// The object getters return the stored instance each time, not a copy, so edits through
        /// account, shop or business change the BackData's own objects.
        /// </summary>
        Account accountInfo;
        /// <summary>
        /// Role and equipment are plain strings, and no set of allowed values is enforced here.
        /// </summary>
        string Equipment;
        Business businessInfo;

        public ShopInfo shop
        {
            get
            {
                return Info;
            }

            set
            {
                Info = value;
            }
        }

        public string role
        {
            get
            {
                return Role;
            }

            set
            {
                Role = value;
            }
        }

        public Account account
        {
            get
            {
                return accountInfo;
            }

            set
            {
                accountInfo = value;
            }
        }

        public string equipment
        {
            get
            {
                return Equipment;
            }

            set
            {
                Equipment = value;
            }
        }

        public Business business
        {
            get
            {
                return businessInfo;
            }

            set
            {
                businessInfo = value;
            }
        }
    }

    /// <summary>
    /// Seventeen string fields with matching lowercase properties; the password property stores and
    /// returns exactly the string it was given.
    /// </summary>
    class Account {
        string Id;
        string Username;
        string Password;
        string Mobile;
        string Bind;
        string Name;
        string Nickname;
        string Sex;
        /// <summary>
        /// Birthday and the three time fields are strings, so their format is whatever was stored,
        /// and comparing them orders them as text, not as dates.
        /// </summary>
        string Birthday;
        string HeadImg;
        string Province;
        string City;
        string Country;
        /// <summary>
        /// Enable is text rather than a bool, so callers must compare its string value themselves.
        /// </summary>
        string Enable;
        string LastLoginTime;
        string CreateTime;
        string ModifyTime;

        public string id
        {
            get
            {
                return Id;
            }

            set
            {
                Id = value;
            }
        }

        public string username
        {
            get
            {
                return Username;
            }

            set
            {
                Username = value;
            }
        }

        public string password
        {
            get
            {
                return Password;
            }

            set
            {
                Password = value;
            }
        }

        public string mobile
        {
            get
            {
                return Mobile;
            }

            set
            {
                Mobile = value;
            }
        }

        public string bind
        {
            get
            {
                return Bind;
            }

            set
            {
                Bind = value;
            }
        }

        public string name
        {
            get
            {
                return Name;
            }

            set
            {
                Name = value;
            }
        }

        public string nickname
        {
            get
            {
                return Nickname;
            }

            set
            {
                Nickname = value;
            }
        }

        public string sex
        {
            get
            {
                return Sex;
            }

            set
            {
                Sex = value;
            }
        }

        public string birthday
        {
            get
            {
                return Birthday;
            }

            set
            {
                Birthday = value;
            }
        }

        public string headImg
        {
            get
            {
                return HeadImg;
            }

            set
            {
                HeadImg = value;
            }
        }

        public string province
        {
            get
            {
                return Province;
            }

            set
            {
                Province = value;
            }
        }

        public string city
        {
            get
            {
                return City;
            }

            set
            {
                City = value;
            }
        }

        public string country
        {
            get
            {
                return Country;
            }

            set
            {
                Country = value;
            }
        }

        public string enable
        {
            get
            {
                return Enable;
            }

            set
            {
                Enable = value;
            }
        }

        public string lastLoginTime
        {
            get
            {
                return LastLoginTime;
            }

            set
            {
                LastLoginTime = value;
            }
        }

        public string createTime
        {
            get
            {
                return CreateTime;
            }

            set
            {
                CreateTime = value;
            }
        }

        public string modifyTime
        {
            get
            {
                return ModifyTime;
            }

            set
            {
                ModifyTime = value;
            }
        }
    }

    /// <summary>
    /// Fourteen string fields. Code here is a string, while the reply's own code in ShopBackInfo is
    /// an int, so the two are not interchangeable.
    /// </summary>
    class Business {

        string Id;
        string Code;
        string Name;
        /// <summary>
        /// LicenseUrl is stored as given; it is not parsed as a URI, so any text is accepted.
        /// </summary>
        string LicenseUrl;
        string Address;
        string Tel;
        /// <summary>
        /// AuditStatus is kept as raw text; this type defines no set of allowed states.
        /// </summary>
        string AuditStatus;
        string AreaId;
        /// <summary>
        /// Province, city and country repeat the Account fields of the same names but are stored
        /// separately, so the two can differ.
        /// </summary>
        string Province;
        string City;
        string Country;
        string CreateTime;
        string ModifyTime;
        /// <summary>
        /// SyncVersion is a string, so comparing two versions orders them as text: "10" sorts
        /// before "9".
        /// </summary>
        string SyncVersion;

        public string id
        {
            get
            {
                return Id;
            }

            set
            {
                Id = value;
            }
        }

        public string code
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

        public string name
        {
            get
            {
                return Name;
            }

            set
            {
                Name = value;
            }
        }

        public string licenseUrl
        {
            get
            {
                return LicenseUrl;
            }

            set
            {
                LicenseUrl = value;
            }
        }

        public string address
        {
            get
            {
                return Address;
            }

            set
            {
                Address = value;
            }
        }

        public string tel
        {
            get
            {
                return Tel;
            }

            set
            {
                Tel = value;
            }
        }

        public string auditStatus
        {
            get
            {
                return AuditStatus;
            }

            set
            {
                AuditStatus = value;
            }
        }

        public string areaId
        {
            get
            {
                return AreaId;
            }

            set
            {
                AreaId = value;
            }
        }

        public string province
        {
            get
            {
                return Province;
            }

            set
            {
                Province = value;
            }
        }

        public string city
        {
            get
            {
                return City;
            }

            set
            {
                City = value;
            }
        }

        public string country
        {
            get
            {
                return Country;
            }

            set
            {
                Country = value;
            }
        }

        public string createTime
        {
            get
            {
                return CreateTime;
            }

            set
            {
                CreateTime = value;
            }
        }

        public string modifyTime
        {
            get
            {
                return ModifyTime;
            }

            set
            {
                ModifyTime = value;
            }
        }

        public string syncVersion
        {
            get
            {
                return SyncVersion;
            }

            set
            {
                SyncVersion = value;
            }
        }
    }
}
