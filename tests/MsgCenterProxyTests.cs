/*
 * Xunit test that writes three messages to a temporary XML file and points the message-center
 * query at it through FILEMS_MSGCENTER_XML. It then checks which rows the filter keeps and which
 * columns, in what order, come back.
 */
using System;
using System.Data;
using System.IO;
using FileMS.OperateWebProxy;
using Xunit;

namespace FileMS.Tests
{
    public class MsgCenterProxyTests
    {
        [Fact]
        public void QuerySelectsRowsAndNamedColumns()
        {
            // A GUID file name keeps this file from clashing with other files in the shared temp
            // folder.
            string sPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(sPath,
                "<MsgCenterView>" +
                "<Msg><MsgID>1</MsgID><MsgTitle>甲</MsgTitle><CreateDate>2026-11-01T08:00:00</CreateDate><MsgType>通知</MsgType><MsgState>未读</MsgState><MsgContent>a</MsgContent></Msg>" +
                "<Msg><MsgID>2</MsgID><MsgTitle>乙</MsgTitle><CreateDate>2026-11-02T08:00:00</CreateDate><MsgType>通知</MsgType><MsgState>已读</MsgState><ReadDate>2026-11-03T08:00:00</ReadDate><MsgContent>b</MsgContent></Msg>" +
                "<Msg><MsgID>3</MsgID><MsgTitle>丙</MsgTitle><CreateDate>2026-11-04T08:00:00</CreateDate><MsgType>流程</MsgType><MsgState>未读</MsgState><MsgContent>c</MsgContent></Msg>" +
                "</MsgCenterView>");
            Environment.SetEnvironmentVariable("FILEMS_MSGCENTER_XML", sPath);
            try
            {
                // The spaces after the commas must be trimmed for the names to match. The filter
                // keeps only MsgID 3: message 1 is unread but dated 1 Nov, message 2 is read, and
                // message 3 is unread and dated 4 Nov.
                DataTable objTable = MsgCenterProxy.GetMsgCenterViewList("MsgState, MsgID,CreateDate", "MsgState='未读' AND CreateDate > #2026-11-03#");

                Assert.Equal(new[] { "MsgState", "MsgID", "CreateDate" }, new[] { objTable.Columns[0].ColumnName, objTable.Columns[1].ColumnName, objTable.Columns[2].ColumnName });
                Assert.Equal(3, objTable.Columns.Count);
                Assert.Single(objTable.Rows);
                // MsgID is an untyped, string column, so it compares to "3", while CreateDate
                // comes back as a DateTime.
                Assert.Equal("3", objTable.Rows[0]["MsgID"]);
                Assert.Equal(new DateTime(2026, 11, 4, 8, 0, 0), objTable.Rows[0]["CreateDate"]);

                // "*" with an empty filter returns every row, all three.
                Assert.Equal(3, MsgCenterProxy.GetMsgCenterViewList("*", "").Rows.Count);
            }
            finally
            {
                // Cleared in finally so that later queries do not point at the deleted file.
                Environment.SetEnvironmentVariable("FILEMS_MSGCENTER_XML", null);
                File.Delete(sPath);
            }
        }
    }
}
