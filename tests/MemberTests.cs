/*
 * Xunit tests that check Member and UseSoftMember survive writing to XML and reading back, through
 * both the string reader and the XmlNode reader. They also check that UseSoftMember reads as null
 * when a record has no CID element or an empty DID.
 */
using System;
using System.Xml;
using FileMS.WebEntity.Member;
using Xunit;

namespace FileMS.Tests
{
    public class MemberTests
    {
        /// <summary>
        /// Sets every field that AssertSame checks except UID, which comes from the parameterless
        /// constructor; the login and fax vary so that two members built here can be told apart.
        /// </summary>
        private static Member NewMember(string sLogin, string sFax)
        {
            Member objMember = new Member();
            objMember.ULN = sLogin;
            objMember.UN = "张三";
            // The password holds <, & and >, so each round trip also proves that ToXML escapes and
            // the readers unescape.
            objMember.UP = "p<&>w";
            objMember.UMTel = "13800000000";
            objMember.UTel = "010-88888888";
            objMember.UEmail = "zs@example.com";
            objMember.UFax = sFax;
            objMember.UDesc = "备注";
            objMember.Postalcode = "100000";
            objMember.RelationAdd = "北京市";
            objMember.IsLogon = true;
            objMember.Type = 40000;
            return objMember;
        }

        /// <summary>
        /// Compares field by field instead of using Equals, because IdentityIsTheIdAlone shows that
        /// Equals looks only at the identifier and would pass even if every other field were lost.
        /// </summary>
        private static void AssertSame(Member objMember, Member objRead)
        {
            Assert.Equal(objMember.UID, objRead.UID);
            Assert.Equal(objMember.ULN, objRead.ULN);
            Assert.Equal(objMember.UN, objRead.UN);
            Assert.Equal(objMember.UP, objRead.UP);
            Assert.Equal(objMember.UMTel, objRead.UMTel);
            Assert.Equal(objMember.UTel, objRead.UTel);
            Assert.Equal(objMember.UEmail, objRead.UEmail);
            Assert.Equal(objMember.UFax, objRead.UFax);
            Assert.Equal(objMember.UDesc, objRead.UDesc);
            Assert.Equal(objMember.Postalcode, objRead.Postalcode);
            Assert.Equal(objMember.RelationAdd, objRead.RelationAdd);
            Assert.Equal(objMember.IsLogon, objRead.IsLogon);
            Assert.Equal(objMember.Type, objRead.Type);
        }

        [Fact]
        public void MemberRoundTripsThroughBothReaders()
        {
            Member objMember = NewMember("zhangsan", "010-66666666");
            AssertSame(objMember, Member.GetMemberForXml(objMember.ToXML()));

            Member objOther = NewMember("lisi", "021-55555555");
            // The second record differs in login, fax and IsLogon, so a reader that took the wrong
            // node or defaulted the flag would fail AssertSame.
            objOther.IsLogon = false;
            XmlDocument xmlDoc = new XmlDocument();
            // Both outputs are wrapped under one root; the count of 2 from SelectNodes("R")
            // confirms that each ToXML output is a single R element that the node reader can take
            // on its own.
            xmlDoc.LoadXml("<D>" + objMember.ToXML() + objOther.ToXML() + "</D>");
            XmlNodeList xmlRecords = xmlDoc.DocumentElement.SelectNodes("R");
            Assert.Equal(2, xmlRecords.Count);
            AssertSame(objMember, Member.GetMemberForXml(xmlRecords[0]));
            AssertSame(objOther, Member.GetMemberForXml(xmlRecords[1]));
        }

        [Fact]
        public void UseSoftMemberRoundTripsWithLargeCounts()
        {
            UseSoftMember objUse = new UseSoftMember("CPU-01", "DISK-02", "REG-03");
            objUse.StartUseDate = new DateTime(2026, 1, 5);
            objUse.LastUseDate = new DateTime(2026, 12, 1, 18, 20, 0);
            // The counts 32768 to 100000 all lie past the signed 16-bit limit of 32767, so the
            // round trip shows the full values are kept.
            objUse.UseCount = 32768;
            objUse.FolderCount = 50000;
            objUse.DocCount = 40000;
            objUse.IndexCount = 100000;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(objUse.ToXML());
            // The same object goes through both readers: the string overload, and the node
            // overload fed the root element of the parsed XML.
            foreach (UseSoftMember objRead in new[] { UseSoftMember.GetMemberForXml(objUse.ToXML()), UseSoftMember.GetSoftMemberForXml(xmlDoc.DocumentElement) })
            {
                Assert.Equal(objUse.CPU, objRead.CPU);
                Assert.Equal(objUse.DiskDrive, objRead.DiskDrive);
                Assert.Equal(objUse.RegID, objRead.RegID);
                // Expected dates are compared by .Date, so the 18:20 time on LastUseDate is
                // dropped by the write and read, and the test accepts that.
                Assert.Equal(objUse.StartUseDate.Date, objRead.StartUseDate);
                Assert.Equal(objUse.LastUseDate.Date, objRead.LastUseDate);
                Assert.Equal(objUse.UseCount, objRead.UseCount);
                Assert.Equal(objUse.FolderCount, objRead.FolderCount);
                Assert.Equal(objUse.DocCount, objRead.DocCount);
                Assert.Equal(objUse.IndexCount, objRead.IndexCount);
            }
        }

        [Fact]
        public void UseSoftMemberWithoutMachineIdsReadsAsNull()
        {
            // Each record lacks one identifier: the first has no CID, the second has an empty DID.
            // Both readers must return null for each record, not a partly filled object.
            foreach (string sXml in new[] { "<R><DID>D</DID><RID>R</RID><DocCount>5</DocCount></R>", "<R><CID>C</CID><DID></DID></R>" })
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(sXml);
                Assert.Null(UseSoftMember.GetMemberForXml(sXml));
                Assert.Null(UseSoftMember.GetSoftMemberForXml(xmlDoc.DocumentElement));
            }
        }
    }
}
