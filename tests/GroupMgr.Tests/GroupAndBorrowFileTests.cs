using System;
using System.Data;
using System.IO;
using System.Linq;
using DraroLia;
using Xunit;

namespace GroupMgr.Tests
{
    /// <summary>
    /// The rules of groups.xml and borrowed.xml that the group manager and the borrowing dialogs rest on.
    /// </summary>
    public class GroupAndBorrowFileTests
    {
        [Theory]
        [InlineData("modA;modB;", "modA;")]
        [InlineData("modA;modC;", "modA;modC;")]
        [InlineData("", "")]
        public void GroupsKeepOnlyLicensedModulesAndSaveToTheGivenPath(string moduleList, string carolsModules)
        {
            var source = Path.GetTempFileName();
            var target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(source, "<managment><groups><group name=\"Design\" desc=\"CAD\"><itemList><module>modA</module><module>modC</module></itemList></group>"
                + "</groups><users><user name=\"carol\" groupId=\"Design\" desc=\"\" /></users></managment>");
            try
            {
                var saving = new XmlBridge(moduleList);
                saving.loadGroupMgrXml(source);
                var groupsTbl = new DataTable();
                groupsTbl.Columns.Add("DT_GroupName");
                groupsTbl.Columns.Add("DT_GroupDesc");
                groupsTbl.Rows.Add("Design", "CAD");
                Assert.Null(saving.saveGroupMgrXml(groupsTbl, target));

                var saved = new XmlBridge(moduleList);
                Assert.Null(saved.loadGroupMgrXml(target));
                Assert.Equal("Design", saved.getUserGroup("carol@example"));
                Assert.Equal(carolsModules, saved.getUserModules("carol"));
            }
            finally
            {
                File.Delete(source);
                File.Delete(target);
            }
        }

        [Fact]
        public void AReloadOfAHalfWrittenFileKeepsTheGroupsReadBefore()
        {
            var file = Path.GetTempFileName();
            const string groups = "<managment><groups><group name=\"Design\" desc=\"CAD\" /></groups><users><user name=\"carol\" groupId=\"Design\" desc=\"\" /></users></managment>";
            File.WriteAllText(file, groups);
            try
            {
                var bridge = new XmlBridge(string.Empty);
                Assert.Null(bridge.loadGroupMgrXml(file));
                File.WriteAllText(file, groups.Substring(0, 40));
                Assert.NotNull(bridge.loadGroupMgrXml(file));
                Assert.Equal("Design", bridge.getUserGroup("carol"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void EncryptedGroupsKeepNonAsciiNames()
        {
            var target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                var saving = new XmlBridge(true, true);
                saving.loadGroupMgrXml(target);
                var group = new Group("Caf\u00e9", "");
                group.addUser("zo\u00eb", "");
                saving.GroupDict.TryAdd("caf\u00e9", group);
                var groupsTbl = new DataTable();
                groupsTbl.Columns.Add("DT_GroupName");
                groupsTbl.Columns.Add("DT_GroupDesc");
                groupsTbl.Rows.Add("Caf\u00e9", "");
                Assert.Null(saving.saveGroupMgrXml(groupsTbl, target));

                var saved = new XmlBridge(true, true);
                Assert.Null(saved.loadGroupMgrXml(target));
                Assert.Equal("Caf\u00e9", saved.getUserGroup("zo\u00eb"));
            }
            finally
            {
                File.Delete(target);
            }
        }

        [Theory]
        [InlineData(2, true)]
        [InlineData(-2, false)]
        public void SavingAuthorizedUsersKeepsTheBorrowsAndOnlyUnexpiredOnesLoad(int expiresInDays, bool listed)
        {
            var borrowedXml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "borrowed.xml");
            File.WriteAllText(borrowedXml, "<managment><borrowed_list><endpoint user_name=\"erin\" licence=\"net.cml\" user_ip=\"10.0.0.7\" exp_date=\""
                + DateTime.UtcNow.AddDays(expiresInDays).ToString(EndPoint.EXPIRATION_FMT) + "\" /></borrowed_list>"
                + "<authorized_list><endpoint user_name=\"frank\" /></authorized_list></managment>");
            try
            {
                Assert.True(new XmlBridge(string.Empty).SaveAuthorizedUsersXml(new[] { "erin", "gina" }.ToList()));
                var loaded = new XmlBridge(string.Empty);
                Assert.Equal(listed, loaded.LoadBorrowedXml());
                Assert.Equal(new[] { "erin", "gina" }, loaded.AuthorizedBag.Select(endPoint => endPoint.UserName).OrderBy(name => name));
            }
            finally
            {
                File.Delete(borrowedXml);
            }
        }
    }
}
