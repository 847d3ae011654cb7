/*
 * Holds two plain records: CmpInform, a notice with title, creation date and content, and
 * MsgCenter, a message with title, type, state, creation and read dates, and content. Neither has
 * XML conversion of its own; both inherit the GUID identity and the base ToXML, which returns
 * null.
 */
using System;

namespace FileMS.WebEntity.Services
{
    [Serializable]
    public class CmpInform : BaseWebObject
    {
        private string _iftitle;
        private DateTime _createdate;
        private string _ifcontent;

        public CmpInform() { }
        /// <summary>
        /// IfID is another name for the base sID, so setting it changes the object's equality and
        /// hash code.
        /// </summary>
        public string IfID
        {
            set { sID = value; }
            get { return sID; }
        }
        public string IfTitle
        {
            set { _iftitle = value; }
            get { return _iftitle; }
        }
        public DateTime CreateDate
        {
            set { _createdate = value; }
            get { return _createdate; }
        }
        public string IfContent
        {
            set { _ifcontent = value; }
            get { return _ifcontent; }
        }
    }

    [Serializable]
    public class MsgCenter : BaseWebObject
    {
        private string _msgtitle;
        private DateTime _createdate;
        private string _msgtype;
        private string _msgstate;
        /// <summary>
        /// ReadDate stays DateTime.MinValue until set.
        /// </summary>
        private DateTime _readdate;
        private string _msgcontent;

        public MsgCenter() { }
        /// <summary>
        /// MsgID aliases sID the same way, while MsgType and MsgState are free strings.
        /// </summary>
        public string MsgID
        {
            set { sID = value; }
            get { return sID; }
        }
        public string MsgTitle
        {
            set { _msgtitle = value; }
            get { return _msgtitle; }
        }
        public DateTime CreateDate
        {
            set { _createdate = value; }
            get { return _createdate; }
        }
        public string MsgType
        {
            set { _msgtype = value; }
            get { return _msgtype; }
        }
        public string MsgState
        {
            set { _msgstate = value; }
            get { return _msgstate; }
        }
        public DateTime ReadDate
        {
            set { _readdate = value; }
            get { return _readdate; }
        }
        public string MsgContent
        {
            set { _msgcontent = value; }
            get { return _msgcontent; }
        }
    }
}
