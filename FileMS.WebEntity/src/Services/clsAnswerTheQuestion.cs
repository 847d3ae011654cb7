/*
 * Models the online question-and-answer service. Ask is one question, with its asker, title,
 * attached image path, type and state. ReplyAsk is one exchange under a question, linked to it
 * through AskID, with ask and reply texts and times. Each class writes itself as lower-case tagged
 * elements under an R root and reads that form back through a static ForXml, which matches tags
 * case-insensitively and ignores unknown ones. Ask takes its identity from the shared base ID,
 * while ReplyAsk stands alone with a SortID number.
 */
using System;
using System.Xml;

namespace FileMS.WebEntity.Services
{
    #region 问答服务相关类：Ask/ReplyAsk

    /// <summary>
    /// 向在线服务提出的问题
    /// </summary>
    [System.Serializable]
    public class Ask: BaseWebObject
    {
        /// <summary>
        /// 未处理状态
        /// </summary>
        public static string AskState_Committed = "已提交";
        /// <summary>
        /// 正在回复处理状态
        /// </summary>
        public static string AskState_Processing = "正在处理中";
        /// <summary>
        /// 已回复状态
        /// </summary>
        public static string AskState_Reply = "已回复";

        /// <summary>
        /// 提问人ID
        /// </summary>
        private string _askuid;
        /// <summary>
        /// 问题标题
        /// </summary>
        private string _asktitle;
        /// <summary>
        /// 问题上传的图片路径
        /// </summary>
        private string _uploadimage;
        /// <summary>
        /// 问题的类型
        /// </summary>
        private string _asktype;
        /// <summary>
        /// 问题的状态
        /// </summary>
        private string _askstate;

        public Ask() { }
        /// <summary>
        /// Adopts a known question ID instead of the GUID the base constructor generated.
        /// </summary>
        public Ask(string sObjId)
        {
            sID = sObjId;
        }

        /// <summary>
        /// 问题的ID
        /// </summary>
        public new string ID
        {
            // This ID hides the read-only base ID to add a setter. Both read the same sID, so code
            // holding a BaseWebObject reference sees the same value and Equals still agrees.
            get { return sID; }
            set { sID = value; }
        }

        /// <summary>
        /// 发起询问的Member ID
        /// </summary>
        public string AskUID
        {
            get { return _askuid; }
            set { _askuid = value; }
        }

        /// <summary>
        /// 问题的标题
        /// </summary>
        public string AskTitle
        {
            get { return _asktitle; }
            set { _asktitle = value; }
        }

        /// <summary>
        /// 问题所附图片的上传路径
        /// </summary>
        public string UploadImagePath
        {
            get { return _uploadimage; }
            set { _uploadimage = value; }
        }

        /// <summary>
        /// 提出问题的类型
        /// </summary>
        public string AskType
        {
            get { return _asktype; }
            set { _asktype = value; }
        }

        /// <summary>
        /// 询问问题的状态
        /// </summary>
        public string AskState
        {
            get { return _askstate; }
            set { _askstate = value; }
        }

        /// <summary>
        /// 把XML对象转为本对象
        /// </summary>
        /// <param name="sXml">XML字符串</param>
        /// <returns>Ask</returns>
        static public Ask ForXml(string sXml)
        {
            // Starting from new Ask() means a document without an id element yields a question
            // with a fresh GUID, and any missing text field stays null.
            Ask obj= new Ask();
            System.Xml.XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(sXml);

            foreach (System.Xml.XmlNode currNode in xmlDoc.DocumentElement.ChildNodes)
            {
                String currInnerText = currNode.InnerText;
                // Names are lowered before matching, so AskTitle and asktitle tags both fill the
                // title.
                switch (currNode.Name.ToLower())
                {
                    case "id":
                        // This static method is inside the class, so it can write the private
                        // fields directly.
                        obj.sID = currInnerText;
                        break;
                    case "askuid":
                        obj._askuid = currInnerText;
                        break;
                    case "asktitle":
                        obj._asktitle = currInnerText;
                        break;
                    case "uploadimage":
                        obj._uploadimage = currInnerText;
                        break;
                    case "asktype":
                        obj._asktype = currInnerText;
                        break;
                    case "askstate":
                        obj._askstate = currInnerText;
                        break;
                }
            }

            return obj;
        }

        /// <summary>
        /// 把对象转为XML字符串
        /// </summary>
        public override string ToXML()
        {
            // Escape returns null for a null field and Append then adds nothing, so an unset title
            // becomes an empty asktitle element and reads back as an empty string, not null.
            System.Text.StringBuilder sbRes = new System.Text.StringBuilder(500);
            sbRes.Append("<R>");

            sbRes.Append("<id>");
            sbRes.Append(System.Security.SecurityElement.Escape(this.sID));
            sbRes.Append("</id>");
            sbRes.Append("<askuid>");
            sbRes.Append(System.Security.SecurityElement.Escape(this._askuid));
            sbRes.Append("</askuid>");
            sbRes.Append("<asktitle>");
            sbRes.Append(System.Security.SecurityElement.Escape(this._asktitle));
            sbRes.Append("</asktitle>");
            sbRes.Append("<uploadimage>");
            sbRes.Append(System.Security.SecurityElement.Escape(this._uploadimage));
            sbRes.Append("</uploadimage>");
            sbRes.Append("<asktype>");
            sbRes.Append(System.Security.SecurityElement.Escape(this._asktype));
            sbRes.Append("</asktype>");
            sbRes.Append("<askstate>");
            sbRes.Append(System.Security.SecurityElement.Escape(this._askstate));
            sbRes.Append("</askstate>");
            
            sbRes.Append("</R>");

            return sbRes.ToString();
            
        }
    }
    /// <summary>
    /// 回复问答的类
    /// </summary>
    [System.Serializable]
    public class ReplyAsk
    {
        /// <summary>
        /// 序号
        /// </summary>
        private int _sortid;
        /// <summary>
        /// 询问的问题的ID
        /// </summary>
        private string _askid;
        /// <summary>
        /// 回复问题人的ID
        /// </summary>
        private string _rpyuid;
        /// <summary>
        /// 询问的内容
        /// </summary>
        private string _askcontent;
        /// <summary>
        /// 询问的时间
        /// </summary>
        private DateTime _asktime;
        /// <summary>
        /// 回复的内容
        /// </summary>
        private string _rpycontent;
        /// <summary>
        /// 回复的时间
        /// </summary>
        private DateTime _rpytime;

        /// <summary>
        /// Unlike Ask, this class does not derive from BaseWebObject, so it has no generated ID;
        /// AskID ties it to its question, and SortID is a separate integer.
        /// </summary>
        public ReplyAsk() {}
        /// <summary>
        /// Sets only the link to the question; the other fields keep their defaults until assigned.
        /// </summary>
        public ReplyAsk(string sAskid) {
            _askid = sAskid;
        }

        /// <summary>
        /// 序号
        /// </summary>
        public int SortID
        {
            get { return _sortid; }
            set { _sortid = value; }
        }

        /// <summary>
        /// 询问的问题的ID
        /// </summary>
        public string AskID
        {
            get { return _askid; }
            set { _askid = value; }
        }

        /// <summary>
        /// 回复问题人的ID
        /// </summary>
        public string RpyUID
        {
            get { return _rpyuid; }
            set { _rpyuid = value; }
        }

        /// <summary>
        /// 询问问题的内容
        /// </summary>
        public string AskContent
        {
            get { return _askcontent; }
            set { _askcontent = value; }
        }

        /// <summary>
        /// 提出问题时间
        /// </summary>
        public DateTime AskTime
        {
            get { return _asktime; }
            set { _asktime = value; }
        }

        /// <summary>
        /// 回复的内容
        /// </summary>
        public string RpyContent
        {
            get { return _rpycontent; }
            set { _rpycontent = value; }
        }

        /// <summary>
        /// 回复的时间
        /// </summary>
        public DateTime RpyTime
        {
            get { return _rpytime; }
            set { _rpytime = value; }
        }

        /// <summary>
        /// The object exists before the loop, so element order does not matter here. A missing
        /// element leaves the default value: null, 0 or DateTime.MinValue.
        /// </summary>
        static public ReplyAsk ForXml(string sXml)
        {
            System.Xml.XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(sXml);
            ReplyAsk obj = new ReplyAsk();
            // Only direct children of the root are examined; deeper elements reach a field only
            // through their parent's InnerText.
            foreach (System.Xml.XmlNode currNode in xmlDoc.DocumentElement.ChildNodes)
            {
                String currInnerText = currNode.InnerText;
                switch (currNode.Name.ToLower())
                {
                    case "askid":
                        obj._askid = currInnerText;
                        break;
                    case "sortid":
                        // Unlike the time elements, sortid is converted without an emptiness
                        // check, so it must hold an integer string; empty text makes
                        // Convert.ToInt32 throw.
                        obj._sortid = Convert.ToInt32(currInnerText);
                        break;
                    case "rpyuid":
                        obj._rpyuid = currInnerText;
                        break;
                    case "askcontent":
                        obj._askcontent = currInnerText;
                        break;
                    case "asktime":
                        // TrimEnd strips trailing whitespace, so a blank or space-only element is
                        // skipped and the time stays DateTime.MinValue instead of reaching
                        // DateTime.Parse.
                        if (currInnerText.TrimEnd().Length>0)
                            obj._asktime= DateTime.Parse(currInnerText);
                        break;
                    case "rpycontent":
                        obj._rpycontent = currInnerText;
                        break;
                    case "rpytime":
                        if (currInnerText.TrimEnd().Length>0)
                            obj._rpytime = DateTime.Parse(currInnerText);
                        break;
                }
            }

            return obj;
        }

        /// <summary>
        /// 把对象转为XML字符串
        /// </summary>
        public string ToXML()
        {
            // Capacity 500 is only the builder's starting size; it grows as needed.
            System.Text.StringBuilder sbRes = new System.Text.StringBuilder(500);
            sbRes.Append("<R>");

            sbRes.Append("<sortid>");
            // The integer is appended in plain decimal form, which Convert.ToInt32 in ForXml reads
            // back; for example, 7 is written as the text 7.
            sbRes.Append(this._sortid);
            sbRes.Append("</sortid>");
            sbRes.Append("<askid>");
            sbRes.Append(System.Security.SecurityElement.Escape(this._askid));
            sbRes.Append("</askid>");
            sbRes.Append("<rpyuid>");
            sbRes.Append(System.Security.SecurityElement.Escape(this._rpyuid));
            sbRes.Append("</rpyuid>");
            sbRes.Append("<askcontent>");
            sbRes.Append(System.Security.SecurityElement.Escape(this._askcontent));
            sbRes.Append("</askcontent>");
            sbRes.Append("<asktime>");
            // ToString on a DateTime uses the current culture's general format, and ForXml parses
            // it with DateTime.Parse under the culture in effect at that time, so both ends must
            // agree. An unset time writes DateTime.MinValue in full, which parses back to the same
            // value.
            sbRes.Append(this._asktime.ToString());
            sbRes.Append("</asktime>");
            sbRes.Append("<rpycontent>");
            sbRes.Append(System.Security.SecurityElement.Escape(this._rpycontent));
            sbRes.Append("</rpycontent>");
            sbRes.Append("<rpytime>");
            sbRes.Append(this._rpytime.ToString());
            sbRes.Append("</rpytime>");

            sbRes.Append("</R>");

            return sbRes.ToString();
        }
    }
    #endregion
}
