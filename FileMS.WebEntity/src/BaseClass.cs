/*
 * Defines the shared base for serializable web entities and the envelope that carries one back to
 * a caller. Each BaseWebObject gets a fresh GUID string as its ID when constructed. Subclasses
 * overwrite sID when they load a stored identity, and both equality and hashing follow that ID.
 */
using System;

namespace FileMS.WebEntity
{
    /// <summary>
    /// 用于返回WebClient的类
    /// </summary>
    [Serializable]
    public class ReturnMessage
    {
        /// <summary>
        /// 表示Web服务是否执行正确
        /// </summary>
        public bool returnResult;
        /// <summary>
        /// 返回的对象
        /// </summary>
        public BaseWebObject returnObject;
        /// <summary>
        /// 返回的消息
        /// </summary>
        public string Message=string.Empty;

        public ReturnMessage() { }
    }

    [Serializable]
    public class BaseWebObject
    {
        /// <summary>
        /// 对象型唯一识别码
        /// </summary>
        public virtual string ID
        {
            get { return sID; }
        }

        protected string sID = "";
        
        public BaseWebObject()
        {
            // Each construction draws a new GUID, so two separately built objects differ until
            // one's sID is replaced.
            sID = System.Guid.NewGuid().ToString();
        }

        public virtual string ToXML()
        {
            return null;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            BaseWebObject newObj = (BaseWebObject)obj;

            if (ID == newObj.ID) return true;
            
            return false;
        }

        public override int GetHashCode()
        {
            return ID == null ? 0 : ID.GetHashCode();
        }

        static public string GetNewObjectID()
        {
            return System.Guid.NewGuid().ToString();
        }
    }
}
