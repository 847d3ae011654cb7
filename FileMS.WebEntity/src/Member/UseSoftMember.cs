/*
 * Records how one installation uses the software: the machine's CPU and disk identifiers, a
 * registration ID, first and last use dates, a use count, and counts of folders, documents and
 * index files. ToXML writes these as tagged elements under an R root, and two parsers read them
 * back, one from a string and one from a node. The parsers first gather every value as text. They
 * build the object only if both CPU and disk identifiers are present, and convert the dates and
 * numbers afterwards, so element order does not matter.
 */
using System;
using System.Text;
using System.Xml;

namespace FileMS.WebEntity.Member
{
    /// <summary>
    /// 软件应用使用情况用户标
    /// </summary>
    [Serializable]
    public class UseSoftMember: BaseWebObject
    {
        /// <summary>
        /// 首次使用时间
        /// </summary>
        private DateTime _dStart;
        /// <summary>
        /// 最后一次使用时间
        /// </summary>
        private DateTime _dLast;
        /// <summary>
        /// 用户使用的次数
        /// </summary>
        private int _uCount;

        /// <summary>
        /// 流程数量
        /// </summary>
        private int _iFolderCount;
        /// <summary>
        /// 文档数量
        /// </summary>
        private int _iDocCount;
        /// <summary>
        /// 索引文件数量：工作流里面新建的索引文件 类似目录
        /// </summary>
        private int _iIndexCount;
        

        /// <summary>
        /// 计算机CPU ID号
        /// </summary>
        private string _cid = "";
        /// <summary>
        /// 硬盘ID号
        /// </summary>
        private string _did = "";

        /// <summary>
        /// 注册ID
        /// </summary>
        private string _rid = "";
        
        /// <summary>
        /// Leaves all three identifiers empty and keeps the GUID from the base class as the ID.
        /// </summary>
        public UseSoftMember() { }

        /// <summary>
        /// Sets only the hardware and registration identifiers; the base ID stays a fresh GUID, and
        /// dates and counts keep their defaults of DateTime.MinValue and 0.
        /// </summary>
        public UseSoftMember(string sCPU,string sDiskDrive,string sRegId)
        {
			this._cid = sCPU;
            this._did = sDiskDrive;
            this._rid = sRegId;
        }

		/// <summary>
        /// 计算机的CPU ID
        /// </summary>
        public string CPU
        {
            get { return _cid; }
            set { _cid = value; }
        }

        /// <summary>
        /// 硬盘Drive ID
        /// </summary>
        public string DiskDrive
        {
            get { return _did; }
            set { _did = value; }
        }

        /// <summary>
        /// 用户注册的ID
        /// </summary>
        public string RegID
        {
            get { return _rid; }
            set { _rid = value; }
        }

        /// <summary>
        /// 第一次使用的时间
        /// </summary>
        public DateTime StartUseDate
        {
            get { return _dStart; }
            set { _dStart = value; }
        }

        /// <summary>
        /// 最后一次使用的时间
        /// </summary>
        public DateTime LastUseDate
        {
            get { return _dLast; }
            set { _dLast = value; }
        }

        /// <summary>
        /// 使用的次数
        /// </summary>
        public int UseCount
        {
            get { return _uCount; }
            set { _uCount = value; }
        }

        public int FolderCount
        {
            get { return _iFolderCount; }
            set { _iFolderCount = value; }
        }

        public int DocCount
        {
            get { return _iDocCount; }
            set { _iDocCount = value; }
        }

        public int IndexCount
        {
            get { return _iIndexCount; }
            set { _iIndexCount = value; }
        }

        /// <summary>
        /// Returns null when CID or DID is missing or empty, while RID may be empty. Tag names are
        /// compared after ToUpper, so the mixed-case FolderCount written by ToXML matches
        /// FOLDERCOUNT.
        /// </summary>
        public static UseSoftMember GetMemberForXml(string sXml)
        {
            string sCid = "";
            string sDid = "";
            string sRid = "";

            string strDStart = "";
            string strDLast = "";
            // Counts start as "0" so a missing element converts to 0; dates start empty so a
            // missing date leaves DateTime.MinValue.
            string strUC = "0";

            // FolderCount, DocCount and IndexCount follow the same default-to-zero rule as the use
            // count.
            string strFC = "0";
            string strDC = "0";
            string strIC = "0";
            
            UseSoftMember objMember = null;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(sXml);

            foreach (XmlNode xmlNode in xmlDoc.DocumentElement.ChildNodes)
            {
                // InnerText joins all text beneath the element, so any nested child's text would
                // be read as part of the value.
                string sInnerText = xmlNode.InnerText;

                switch (xmlNode.Name.ToUpper())
                {
                    case "CID":
                        sCid = sInnerText;
                        break;
                    case "DID":
                        sDid = sInnerText;
                        break;
                    case "RID":
                        sRid = sInnerText;
                        break;
                    case "FOLDERCOUNT":
                        strFC = sInnerText;
                        break;
                    case "DOCCOUNT":
                        strDC = sInnerText;
                        break;
                    case "INDEXCOUNT":
                        strIC = sInnerText;
                        break;
                    case "DSTART":
                        strDStart = sInnerText;
                        break;
                    case "DLAST":
                        strDLast = sInnerText;
                        break;
                    case "UCOUNT":
                        strUC = sInnerText;
                        break;
                }
            }
            // Creating the object only after every child is read lets CID and DID appear anywhere
            // among the children.
            if (sCid != "" && sDid != "")
            {
                objMember = new UseSoftMember(sCid, sDid, sRid);
                if (strDStart != "")
                {
                    // Convert.ToDateTime uses the current culture, so the text must be in a form
                    // that culture reads, such as what ToShortDateString wrote on a machine with
                    // the same settings.
                    objMember.StartUseDate = Convert.ToDateTime(strDStart);
                }
                if (strDLast != "")
                {
                    objMember.LastUseDate = Convert.ToDateTime(strDLast);
                }
                // The empty check skips a count element that is present but empty, leaving 0
                // instead of throwing; text that is not a number still throws FormatException.
                if (strUC != "")
                {
                    objMember.UseCount = Convert.ToInt32(strUC);
                }                
                if (strFC != "")
                {
                    objMember.FolderCount = Convert.ToInt32(strFC);
                }
                if (strDC != "")
                {
                    objMember.DocCount = Convert.ToInt32(strDC);
                }
                if (strIC != "")
                {
                    objMember.IndexCount = Convert.ToInt32(strIC);
                }
            }
            return objMember;
        }

        /// <summary>
        /// 获取Xml返回一个UseSoftMember对象。
        /// 备注：表结构或是接口类发生变化，此方法相应更改
        /// </summary>
        public static UseSoftMember GetSoftMemberForXml(XmlNode xmlFolderNode)
        {
            // Applies the same logic as GetMemberForXml to the children of a node the caller
            // already holds, and again returns null unless CID and DID are both non-empty.
            string sCid = "";
            string sDid = "";
            string sRid = "";

            string strDStart = "";
            string strDLast = "";
            string strUC = "0";

            string strFC = "0";
            string strDC = "0";
            string strIC = "0";

            UseSoftMember objMember = null;


            // Repeated elements overwrite earlier ones, so the last CID, count or date wins.
            foreach (XmlNode xmlNode in xmlFolderNode.ChildNodes)
            {
                string sInnerText = xmlNode.InnerText;

                switch (xmlNode.Name.ToUpper())
                {
                    case "CID":
                        sCid = sInnerText;
                        break;
                    case "DID":
                        sDid = sInnerText;
                        break;
                    case "RID":
                        sRid = sInnerText;
                        break;
                    case "FOLDERCOUNT":
                        strFC = sInnerText;
                        break;
                    case "DOCCOUNT":
                        strDC = sInnerText;
                        break;
                    case "INDEXCOUNT":
                        strIC = sInnerText;
                        break;
                    case "DSTART":
                        strDStart = sInnerText;
                        break;
                    case "DLAST":
                        strDLast = sInnerText;
                        break;
                    case "UCOUNT":
                        strUC = sInnerText;
                        break;
                }
            }

            if (sCid != "" && sDid != "")
            {
                objMember = new UseSoftMember(sCid, sDid, sRid);
                if (strDStart != "")
                {
                    objMember.StartUseDate = Convert.ToDateTime(strDStart);
                }
                if (strDLast != "")
                {
                    objMember.LastUseDate = Convert.ToDateTime(strDLast);
                }
                if (strUC != "")
                {
                    objMember.UseCount = Convert.ToInt32(strUC);
                }
                if (strFC != "")
                {
                    objMember.FolderCount = Convert.ToInt32(strFC);
                }
                if (strDC != "")
                {
                    objMember.DocCount = Convert.ToInt32(strDC);
                }
                if (strIC != "")
                {
                    objMember.IndexCount = Convert.ToInt32(strIC);
                }
            }

            return objMember;
        }


        /// <summary>
        /// Serializes in the tag set the parsers accept. Dates go out through ToShortDateString,
        /// which drops the time of day, so a start at 14:20 on 3 May reads back as midnight on 3
        /// May. Numbers are written with ToString and need no escaping.
        /// </summary>
        public override string ToXML()
        {
            StringBuilder sb = new StringBuilder(50);
            sb.Append("<R>");
            sb.Append("<CID>");
            // Only the three free-text identifiers are escaped, because dates and integers cannot
            // contain markup characters.
            sb.Append(System.Security.SecurityElement.Escape(_cid));
            sb.Append("</CID>");
            sb.Append("<DID>");
            sb.Append(System.Security.SecurityElement.Escape(_did));
            sb.Append("</DID>");
            sb.Append("<RID>");
            sb.Append(System.Security.SecurityElement.Escape(_rid));
            sb.Append("</RID>");
            sb.Append("<DSTART>");
            // An unset date prints the short form of DateTime.MinValue, which the parsers see as
            // non-empty text and convert back to that same date.
            sb.Append(_dStart.ToShortDateString());
            sb.Append("</DSTART>");
            sb.Append("<DLAST>");
            sb.Append(_dLast.ToShortDateString());
            sb.Append("</DLAST>");
            sb.Append("<UCOUNT>");
            sb.Append(_uCount.ToString());
            sb.Append("</UCOUNT>");
            sb.Append("<FolderCount>");
            sb.Append(_iFolderCount.ToString());
            sb.Append("</FolderCount>");
            sb.Append("<DocCount>");
            sb.Append(_iDocCount.ToString());
            sb.Append("</DocCount>");
            sb.Append("<IndexCount>");
            sb.Append(_iIndexCount.ToString());
            sb.Append("</IndexCount>");
            sb.Append("</R>");
            
            return sb.ToString();
        }
    }
}
