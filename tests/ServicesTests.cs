/*
 * Xunit tests that round-trip Ask and ReplyAsk through ToXML and ForXml and check that blank time
 * elements read as DateTime.MinValue. They also check that Equals on Member, MsgCenter and
 * CmpInform compares only the identifier, even between different types.
 */
using System;
using FileMS.WebEntity.Member;
using FileMS.WebEntity.Services;
using Xunit;

namespace FileMS.Tests
{
    public class ServicesTests
    {
        [Fact]
        public void AskRoundTripsThroughXml()
        {
            Ask objAsk = new Ask();
            objAsk.AskUID = "u-7";
            // The title holds <, > and &, so the round trip also covers XML escaping.
            objAsk.AskTitle = "无法上传 <文档> & 附件";
            objAsk.UploadImagePath = "/upload/ask/1.png";
            objAsk.AskType = "技术";
            objAsk.AskState = Ask.AskState_Processing;

            Ask objRead = Ask.ForXml(objAsk.ToXML());

            Assert.Equal(objAsk.ID, objRead.ID);
            Assert.Equal(objAsk.AskUID, objRead.AskUID);
            Assert.Equal(objAsk.AskTitle, objRead.AskTitle);
            Assert.Equal(objAsk.UploadImagePath, objRead.UploadImagePath);
            Assert.Equal(objAsk.AskType, objRead.AskType);
            Assert.Equal(Ask.AskState_Processing, objRead.AskState);
        }

        [Fact]
        public void ReplyAskRoundTripsAndBlankTimesStayUnset()
        {
            ReplyAsk objReply = new ReplyAsk("ask-1");
            objReply.SortID = 3;
            objReply.RpyUID = "admin";
            objReply.AskContent = "怎样恢复删除的文档？";
            // Both times carry seconds, so exact equality shows that ForXml keeps the full time of
            // day.
            objReply.AskTime = new DateTime(2026, 11, 2, 9, 30, 15);
            objReply.RpyContent = "在回收站中还原。";
            objReply.RpyTime = new DateTime(2026, 11, 3, 17, 5, 40);

            ReplyAsk objRead = ReplyAsk.ForXml(objReply.ToXML());

            Assert.Equal(objReply.SortID, objRead.SortID);
            Assert.Equal(objReply.AskID, objRead.AskID);
            Assert.Equal(objReply.RpyUID, objRead.RpyUID);
            Assert.Equal(objReply.AskContent, objRead.AskContent);
            Assert.Equal(objReply.AskTime, objRead.AskTime);
            Assert.Equal(objReply.RpyContent, objRead.RpyContent);
            Assert.Equal(objReply.RpyTime, objRead.RpyTime);

            // A hand-written record with lower-case tags: an empty asktime and a whitespace-only
            // rpytime must both leave the time at DateTime.MinValue rather than throw.
            ReplyAsk objBlank = ReplyAsk.ForXml("<R><askid>a</askid><asktime></asktime><rpytime> </rpytime></R>");
            Assert.Equal(DateTime.MinValue, objBlank.AskTime);
            Assert.Equal(DateTime.MinValue, objBlank.RpyTime);
        }

        [Fact]
        public void IdentityIsTheIdAlone()
        {
            Member objOne = new Member();
            Member objTwo = new Member();
            // Each parameterless constructor gives a distinct ID.
            Assert.NotEqual(objOne.ID, objTwo.ID);
            Assert.False(objOne.Equals(objTwo));

            // Passing an existing UID gives a second object with the same identity; changing UN
            // then has no effect on Equals.
            Member objSame = new Member(objOne.UID);
            objSame.UN = "另一个称呼";
            Assert.True(objSame.Equals(objOne));

            MsgCenter objMsg = new MsgCenter();
            objMsg.MsgID = objOne.UID;
            // Equality crosses types: a MsgCenter whose MsgID equals the member's UID counts as
            // equal to that member.
            Assert.True(objMsg.Equals(objOne));

            CmpInform objInform = new CmpInform();
            objInform.IfID = objOne.UID;
            objInform.IfTitle = "公告";
            // CmpInform matches through IfID in the same way, whatever its title.
            Assert.True(objInform.Equals(objMsg));
        }
    }
}
