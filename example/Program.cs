/*
 * Runs a message-center query with the field list in args[0] and the filter in args[1]. It prints
 * the result as a tab-separated header line followed by one line per row. When a third argument
 * names a user XML file, it parses that file into a Member and prints a few of its fields and its
 * XML written back out.
 */
using System;
using System.Data;
using System.IO;
using FileMS.OperateWebProxy;
using FileMS.WebEntity.Member;

namespace FileMS.Example
{
    /// <summary>
    /// 示例：消息中心查询；给出第三个参数（用户XML文件）时读出该用户
    /// 用法：dotnet run --project example -- "字段列表" "条件" [用户XML文件]
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // Both arguments are required; with fewer than two, args[1] throws
            // IndexOutOfRangeException before any query runs.
            DataTable objTable = MsgCenterProxy.GetMsgCenterViewList(args[0], args[1]);

            string[] strNames = new string[objTable.Columns.Count];
            for (int i = 0; i < strNames.Length; i++)
                strNames[i] = objTable.Columns[i].ColumnName;
            Console.WriteLine(string.Join("\t", strNames));
            foreach (DataRow objRow in objTable.Rows)
                Console.WriteLine(string.Join("\t", objRow.ItemArray));

            if (args.Length > 2)
            {
                Member objMember = Member.GetMemberForXml(File.ReadAllText(args[2]));
                Console.WriteLine();
                Console.WriteLine("登陆ID: " + objMember.ULN);
                Console.WriteLine("称呼: " + objMember.UN);
                Console.WriteLine("传真: " + objMember.UFax);
                Console.WriteLine(objMember.ToXML());
            }
        }
    }
}
