/*
 * Holds a user account record and converts it to and from a compact XML form, with short tags as
 * child elements under an R root. ToXML writes every field, escaping the text ones. The two
 * GetMemberForXml overloads read the same tags back, one from a string and one from a node already
 * parsed, so a record survives the round trip. LogonMember is a separate holder that pairs a
 * user's ID with a UIP value and logon and logout times.
 */
using System;
using System.Text;
using System.Xml;

namespace FileMS.WebEntity.Member
{
    /// <summary>
    /// 用户对象
    /// </summary>
    [Serializable]
    public class Member: BaseWebObject
    {
        /// <summary>
        /// The flag is stored as an int so it can be emitted directly; the IsLogon setter only ever
        /// writes 0 or 1.
        /// </summary>
        private int _islogon;
        private int _utype;
        /// <summary>
        /// String fields start empty rather than null, so ToXML produces an empty element for any
        /// field never set.
        /// </summary>
        private string _uln = "";
        private string _un = "";
        private string _up = "";
        private string _umtel = "";
        private string _utel = "";
        private string _uemail = "";
        private string _ufax = "";
        private string _udesc = "";
        private string _upc = "";
        private string _ura = "";

        public Member() { }
        
        /// <summary>
        /// Adopts a known user ID in place of the GUID the base constructor generated; the XML
        /// readers call this when they meet the UI element.
        /// </summary>
        public Member(string sMemberId) {
            sID = sMemberId;
        }

        /// <summary>
        /// 用户唯一ID
        /// </summary>       
        public string UID
        {
            // UID reads and writes the same sID that the base ID property exposes, so changing it
            // also changes equality and the hash code.
            get { return sID; }
            set { sID = value; }
        }

        /// <summary>
        /// 用户登陆ID
        /// </summary>
        public string ULN
        {
            get { return _uln; }
            set { _uln = value; }
        }

        /// <summary>
        /// 用户称呼
        /// </summary>
        public string UN
        {
            get { return _un; }
            set { _un = value; }
        }

        /// <summary>
        /// 用户登陆口令
        /// </summary>
        public string UP
        {
            get { return _up; }
            set { _up = value; }
        }

        /// <summary>
        ///移动电话
        /// </summary>
        public string UMTel
        {
            get { return _umtel; }
            set { _umtel = value; }
        }

        /// <summary>
        ///固定电话
        /// </summary>
        public string UTel
        {
            get { return _utel; }
            set { _utel = value; }
        }

        /// <summary>
        ///Email
        /// </summary>
        public string UEmail
        {
            get { return _uemail; }
            set { _uemail = value; }
        }

        /// <summary>
        /// 联系传真
        /// </summary>
        public string UFax
        {
            get { return _ufax; }
            set { _ufax = value; }
        }

        /// <summary>
        /// 备注，说明
        /// </summary>
        public string UDesc
        {
            get { return _udesc; }
            set { _udesc = value; }
        }

        /// <summary>
        /// 邮政编码
        /// </summary>
        public string Postalcode
        {
            get { return _upc; }
            set { _upc = value; }
        }

        /// <summary>
        /// 联系地址
        /// </summary>
        public string RelationAdd
        {
            get { return _ura; }
            set { _ura = value; }
        }

        /// <summary>
        /// 是否能够登陆系统
        /// </summary>
        public bool IsLogon
        {
            get
            {
                if (_islogon == 1)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value)
                    _islogon = 1;
                else
                    _islogon = 0;
            }
        }

        /// <summary>
        /// 用户类型
        /// </summary>
        public int Type
        {
            get { return _utype; }
            set { _utype = value; }
        }

        /// <summary>
        /// Parses an XML string whose root holds one child per field. Tag names are compared after
        /// ToUpper, so ui and UI both match, and unknown tags are ignored. The UI element must come
        /// before any other recognised element, because only it creates the object and the other
        /// cases assign into objMember. With no UI element at all the method returns null.
        /// </summary>
        public static Member GetMemberForXml(string sXml)
        {
            Member objMember = null;

            XmlDocument xmlDoc = new XmlDocument();            
            // LoadXml throws on malformed input, and nothing here catches it.
            xmlDoc.LoadXml(sXml);

			foreach (XmlNode xmlNode in xmlDoc.DocumentElement.ChildNodes)
            {
				string sInnerText = xmlNode.InnerText;
                
                switch (xmlNode.Name.ToUpper())
                { 
					case "UI":
						// A second UI element would start a new Member and drop the fields already
						// read.
						objMember = new Member(sInnerText);
						break;
					case "UL":
						objMember.ULN = sInnerText;
						break;
					case "UN":
						objMember.UN = sInnerText;
						break;
					case "UP":
						objMember.UP = sInnerText;
						break;
					case "UM":
						objMember.UMTel = sInnerText;
						break;
					case "UT":
						objMember.UTel = sInnerText;
						break;
					case "UE":
						objMember.UEmail = sInnerText;
						break;
					case "UF":
						objMember.UFax = sInnerText;
						break;
					case "UD":
						objMember.UDesc = sInnerText;
						break;
					case "IL":
						// Any integer other than 1, such as 0 or 2, gives false; text that is not
						// a number makes Convert.ToInt16 throw.
						objMember.IsLogon = Convert.ToInt16(sInnerText) == 1;
						break;
					case "UPC":
						objMember.Postalcode = sInnerText;
						break;
					case "URA":
						objMember.RelationAdd = sInnerText;
						break;
					case "UTYPE":
						// UTYPE must hold an integer string; an empty element does not convert.
						objMember.Type = Convert.ToInt32(sInnerText);
						break;
                }
            }

            return objMember;
        }

        /// <summary>
        /// 获取Xml返回一个Member对象。
        /// 备注：表结构或是接口类发生变化，此方法相应更改
        /// </summary>
        public static Member GetMemberForXml(XmlNode xmlFolderNode)
        {            
            // Follows the same rules as the string overload, but reads the children of a node the
            // caller has already located, such as one R element inside a larger document; the
            // node's own name is not checked.
            Member objMember = null;
                        
            foreach (XmlNode xmlNode in xmlFolderNode.ChildNodes)
            {
				string sInnerText = xmlNode.InnerText;
                
                switch (xmlNode.Name.ToUpper())
                {
                    case "UI":
                        objMember = new Member(sInnerText);
						break;
					case "UL":
						objMember.ULN = sInnerText;
						break;
					case "UN":
						objMember.UN = sInnerText;
						break;
					case "UP":
						objMember.UP = sInnerText;
						break;
					case "UM":
						objMember.UMTel = sInnerText;
						break;
					case "UT":
						objMember.UTel = sInnerText;
						break;
					case "UE":
						objMember.UEmail = sInnerText;
						break;
					case "UF":
						objMember.UFax = sInnerText;
						break;
					case "UD":
						objMember.UDesc = sInnerText;
						break;
					case "IL":
						objMember.IsLogon = Convert.ToInt16(sInnerText) == 1;
						break;
					case "UPC":
						objMember.Postalcode = sInnerText;
						break;
					case "URA":
						objMember.RelationAdd = sInnerText;
						break;
					case "UTYPE":
						objMember.Type = Convert.ToInt32(sInnerText);
						break;                        
                }
            }

            return objMember;
        }

        /// <summary>
        /// IL is written as the raw 0 or 1, and UTYPE as a plain integer.
        /// </summary>
        public override string ToXML()
        {
            // The readers depend on element order only in that UI comes first, so writing UE
            // before UT here does no harm, because they match by name.
            StringBuilder sb = new StringBuilder(50);
            sb.Append("<R>");
            sb.Append("<UI>");
            // Escape turns characters such as less-than and ampersand into entities so user text
            // cannot break the markup; InnerText in the readers turns them back.
            sb.Append(System.Security.SecurityElement.Escape(sID));
            sb.Append("</UI>");
            sb.Append("<UL>");
            sb.Append(System.Security.SecurityElement.Escape(_uln));
            sb.Append("</UL>");
            sb.Append("<UN>");
            sb.Append(System.Security.SecurityElement.Escape(_un));
            sb.Append("</UN>");
            sb.Append("<UP>");
            sb.Append(System.Security.SecurityElement.Escape(_up));
            sb.Append("</UP>");
            sb.Append("<UM>");
            sb.Append(System.Security.SecurityElement.Escape(_umtel));
            sb.Append("</UM>");
            sb.Append("<UE>");
            sb.Append(System.Security.SecurityElement.Escape(_uemail));
            sb.Append("</UE>");
            sb.Append("<UT>");
            sb.Append(System.Security.SecurityElement.Escape(_utel));
            sb.Append("</UT>");
            sb.Append("<UF>");
            sb.Append(System.Security.SecurityElement.Escape(_ufax));
            sb.Append("</UF>");
            sb.Append("<UD>");
            sb.Append(System.Security.SecurityElement.Escape(_udesc));
            sb.Append("</UD>");
            sb.Append("<IL>");
            sb.Append(_islogon);
            sb.Append("</IL>");
            sb.Append("<UPC>");
            sb.Append(System.Security.SecurityElement.Escape(_upc));
            sb.Append("</UPC>");
            sb.Append("<URA>");
            sb.Append(System.Security.SecurityElement.Escape(_ura));
            sb.Append("</URA>");
            sb.Append("<UTYPE>");
            sb.Append(_utype);
            sb.Append("</UTYPE>");
            sb.Append("</R>");
            
            return sb.ToString();
        }
    }

    /// <summary>
    /// 用户登陆过渡类
    /// </summary>
    [Serializable]
    public class LogonMember: BaseWebObject
    {
        /// <summary>
        /// 用户登陆唯一ID
        /// </summary>
        private string _uip;

        /// <summary>
        /// Both times stay DateTime.MinValue until set, and this class has no XML conversion of its
        /// own.
        /// </summary>
        private DateTime _logontime;
        private DateTime _logouttime;

        public LogonMember() { }

        /// <summary>
        /// 用户Identity ID
        /// </summary>
        public string UID
        {
            // UID again aliases the base sID, so a LogonMember's identity becomes the user's ID
            // once set, not a per-logon GUID.
            get { return sID; }
            set { sID = value; }
        }

        /// <summary>
        /// 用户登陆ID
        /// </summary>
        public string UIP
        {
            get { return _uip; }
            set { _uip = value; }
        }

        /// <summary>
        /// 用户登陆时间
        /// </summary>
        public DateTime LogonTime
        {
            get { return _logontime; }
            set { _logontime = value; }
        }

        /// <summary>
        /// 用户退出时间
        /// </summary>
        public DateTime LogoutTime
        {
            get { return _logouttime; }
            set { _logouttime = value; }
        }
    }
}
