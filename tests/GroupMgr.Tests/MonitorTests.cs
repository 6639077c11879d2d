using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AlveNor.Tests;
using Xunit;

namespace GroupMgr.Tests
{
    public class MonitorTests
    {
        private const string Row = "zoe,10.0.0.9:4000,Joined,0,10:00:00,01/01/2030 10:00:00,7,PROD;";

        /// <summary>A frame as the server's monitor channel writes it: the length, then the text.</summary>
        private static byte[] Frame(string text)
        {
            var bytes = new MemoryStream();
            var writer = new BinaryWriter(bytes);
            writer.Write(text.Length);
            writer.Write(Encoding.ASCII.GetBytes(text));
            return bytes.ToArray();
        }

        /// <summary>Starts the service with the monitor channel pointed at a listener of the test's.</summary>
        private static TcpListener StartServiceOnAListener()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            ModifyRegistry.Write("SelteviaLmMonitorPort", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            System.ServiceProcess.ServiceController.GetServices().Single(s => s.DisplayName == "AlveNor").Start();
            return listener;
        }

        [Fact]
        public void UiStringsStayAfterAResourcesBridgeIsCollected()
        {
            DraroLia.ResourcesBridge.Init();
            var dropping = new Thread(() => new DraroLia.ResourcesBridge());
            dropping.Start();
            dropping.Join();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Equal("Event Viewer", DraroLia.ResourcesBridge.GetString("IDS_MONITOR_EVENT_VIEWER"));
        }

        [Fact]
        public void WindowShowsServiceStateAndUptime()
        {
            using (var monitor = new Monitor("Running"))
            {
                var statusBar = monitor.Control<StatusBar>("sbrServiceStatus");
                Assert.Equal("Service status: Running", monitor.Ui(() => statusBar.Panels[0].Text));
                // the up time stays at zero until the server's start time arrives
                var upTime = Monitor.WaitFor(() => monitor.Ui(() => statusBar.Panels[1].Text.StartsWith("Up time: 00:00:00") ? null : statusBar.Panels[1].Text));
                Assert.InRange((monitor.Server.Service.GetServerTime() - TimeSpan.Parse(upTime.Substring("Up time: ".Length))).TotalSeconds, 0, 3);
                Assert.Equal("The AlveNor service is installed", monitor.Control<Label>("lblInstallationStatus").Text);
            }
        }

        [Fact]
        public void AFrameSplitAcrossSegmentsIsReadWhole()
        {
            using (var monitor = new Monitor())
            {
                var listener = StartServiceOnAListener();
                try
                {
                    using (var channel = Monitor.WaitFor(() => listener.Pending()) ? listener.AcceptTcpClient() : null)
                    {
                        var stream = channel.GetStream();
                        byte[] first = Frame("USR" + Row);
                        stream.Write(first, 0, 10);
                        Thread.Sleep(500);
                        stream.Write(first, 10, first.Length - 10);
                        byte[] second = Frame("USR" + Row.Replace("zoe", "yan"));
                        stream.Write(second, 0, second.Length);
                        var users = monitor.Control<ListView>("listViewUesrs");
                        Monitor.WaitFor(() => monitor.Ui(() => users.Items.Count == 2));
                        Assert.Equal(new[] { "zoe", "yan" }, monitor.Ui(() => users.Items.Cast<ListViewItem>().Select(item => item.SubItems[0].Text).ToArray()));
                    }
                }
                finally
                {
                    listener.Stop();
                }
            }
        }

        [Fact]
        public void StartStopRestartTheService()
        {
            var licenceFile = Path.Combine(DraroLia.XmlBridge.GetLicFolder(), "GroupMgr.Tests-" + Guid.NewGuid().ToString("N") + ".cml");
            using (var monitor = new Monitor())
            {
                var status = monitor.Control<StatusBar>("sbrServiceStatus");
                Func<string> state = () => monitor.Ui(() => status.Panels[0].Text);
                monitor.Click("btnStart");
                monitor.Close(monitor.MessageBox("FATAL ERROR"), DialogResult.OK);
                Assert.Equal("Service status: Stopped", state());

                Directory.CreateDirectory(Path.GetDirectoryName(licenceFile));
                File.WriteAllText(licenceFile, "");
                try
                {
                    monitor.Click("btnStart");
                    Monitor.WaitFor(() => state() == "Service status: Running");
                    monitor.Click("btnReload");
                    Assert.Equal("Service status: Running", state());
                    // after the restart the window follows the server again
                    var users = monitor.Control<ListView>("listViewUesrs");
                    using (var alice = monitor.Server.Connect("alice"))
                        Monitor.WaitFor(() => monitor.Ui(() => users.Items.Cast<ListViewItem>().Any(item => item.SubItems[1].Text == alice.Point)));
                    monitor.Click("btnStop");
                    Monitor.WaitFor(() => state() == "Service status: Stopped");
                }
                finally
                {
                    File.Delete(licenceFile);
                }
            }
        }

        [Fact]
        public void MonitoringResumesAfterTheServerDropsTheChannel()
        {
            using (var monitor = new Monitor())
            {
                var listener = StartServiceOnAListener();
                try
                {
                    Monitor.WaitFor(() => listener.Pending());
                    listener.AcceptTcpClient().Close();
                    using (var channel = Monitor.WaitFor(() => listener.Pending()) ? listener.AcceptTcpClient() : null)
                    {
                        byte[] users = Frame("USR" + Row);
                        channel.GetStream().Write(users, 0, users.Length);
                        var list = monitor.Control<ListView>("listViewUesrs");
                        Monitor.WaitFor(() => monitor.Ui(() => list.Items.Count == 1));
                    }
                }
                finally
                {
                    listener.Stop();
                }
            }
        }

        [Fact]
        public void ConfigurationIsSavedToTheRegistryAndReadBack()
        {
            using (var monitor = new Monitor())
            {
                var port = monitor.Control<TextBox>("textBoxIP");
                var allowBorrow = monitor.Control<CheckBox>("checkBoxAllowBorrow");
                var maxDays = monitor.Control<TextBox>("textBoxBorrowingMaxDays");
                monitor.Ui(() => { port.Text = "10107"; allowBorrow.Checked = true; maxDays.Text = "40"; return 0; });
                monitor.Click("btnSaveCfg");
                Monitor.WaitFor(() => ModifyRegistry.Read("SelteviaLmServerBorrowingMaxDays") == "28");
                Assert.Equal("10107", ModifyRegistry.Read("AlveNorPort"));
                Assert.Equal("True", ModifyRegistry.Read("SelteviaLmServerAllowBorrowing"));
                // saving reloads the controls from the registry
                Assert.Equal(new object[] { "10107", true, "28" }, monitor.Ui(() => new object[] { port.Text, allowBorrow.Checked, maxDays.Text }));
            }
        }

        private static void ClickColumn(Monitor monitor, ListView listView, int column)
        {
            var onColumnClick = typeof(ListView).GetMethod("OnColumnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            monitor.Ui(() => onColumnClick.Invoke(listView, new object[] { new ColumnClickEventArgs(column) }));
        }

        private static string[] Column(Monitor monitor, ListView listView, int column)
        {
            return monitor.Ui(() => listView.Items.Cast<ListViewItem>().Select(item => item.SubItems[column].Text).ToArray());
        }

        [Fact]
        public void ClientsActivitiesListFilterSortClearAndAdvancedTree()
        {
            using (var monitor = new Monitor("Running", "-a"))
            using (var first = monitor.Server.Connect("alice", 7))
            {
                var tabs = monitor.Control<TabControl>("tabControl1");
                monitor.Ui(() => tabs.SelectedIndex = 1);
                var users = monitor.Control<ListView>("listViewUesrs");
                Action<int> rows = count => Monitor.WaitFor(() => monitor.Ui(() => users.Items.Count == count));
                rows(1);
                using (var second = monitor.Server.Connect("alice", 8))
                {
                    rows(2);
                    // a module the licence manager would have granted; the grab that follows is refused
                    monitor.Server.Service.getUserByName("alice").IncrGrabItems(first.Point, "MOD_A", "PROD", string.Empty);
                    first.Send("<GRAB><PROD><10><MOD_B><1><0><0><5>");
                    rows(3);
                    // the request, then the end of the session
                    second.Send("<DISCONNECT><PROD><10><CORE>");
                    rows(5);
                    Assert.Equal(new[] { first.Point, second.Point, first.Point, second.Point, second.Point }, Column(monitor, users, 1));
                }
                Assert.Equal(new[] { "Joined", "Joined", "GRAB", "DISCONNECT", "DISCONNECT" }, Column(monitor, users, 3));
                Assert.Equal(new[] { "0", "0", "1", "0", "0" }, Column(monitor, users, 6));

                var showConnected = monitor.Control<CheckBox>("cbShowConnected");
                monitor.Ui(() => showConnected.Checked = true);
                Assert.Equal(new[] { "Joined", "Joined" }, Column(monitor, users, 3));
                monitor.Ui(() => showConnected.Checked = false);
                Assert.Equal(5, monitor.Ui(() => users.Items.Count));

                ClickColumn(monitor, users, 3);
                Assert.Equal(new[] { "DISCONNECT", "DISCONNECT", "GRAB", "Joined", "Joined" }, Column(monitor, users, 3));
                ClickColumn(monitor, users, 3);
                Assert.Equal(new[] { "Joined", "Joined", "GRAB", "DISCONNECT", "DISCONNECT" }, Column(monitor, users, 3));

                // one row a user, one child row an application; a disconnected application's row goes
                var tree = monitor.Control<AdvancedDataGridView.TreeGridView>("treeGridView1");
                Assert.Equal(new[] { "alice", first.Point }, monitor.Ui(() => tree.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[0].Value).ToArray()));
                Assert.Equal(new[] { "1", "1" }, monitor.Ui(() => tree.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[2].Value).ToArray()));

                monitor.Click("btnClear");
                rows(0);
            }
        }

        [Fact]
        public void AccessErrorsListSortAndClear()
        {
            using (var monitor = new Monitor("Running"))
            {
                var tabs = monitor.Control<TabControl>("tabControl1");
                monitor.Ui(() => tabs.SelectedIndex = 2);
                var errors = monitor.Control<ListView>("lvErrors");
                using (var alice = monitor.Server.Connect("alice"))
                {
                    // nobody holds MOD_A: the request fails
                    Assert.StartsWith("ERR.", alice.Send("<USERSLIST><PROD><MOD_A>"));
                    Monitor.WaitFor(() => monitor.Ui(() => errors.Items.Count == 1));
                }
                Monitor.WaitFor(() => monitor.Ui(() => errors.Items.Count == 2));
                Assert.Equal(new[] { "alice", "alice" }, Column(monitor, errors, 0));
                Assert.Equal(new[] { "USERSLIST: Request Process Failed", "Client Connection Broken!" }, Column(monitor, errors, 2));

                ClickColumn(monitor, errors, 2);
                Assert.Equal(new[] { "Client Connection Broken!", "USERSLIST: Request Process Failed" }, Column(monitor, errors, 2));
                ClickColumn(monitor, errors, 2);
                Assert.Equal(new[] { "USERSLIST: Request Process Failed", "Client Connection Broken!" }, Column(monitor, errors, 2));

                monitor.Click("btnClearErrors");
                Monitor.WaitFor(() => monitor.Ui(() => errors.Items.Count == 0));
            }
        }

        [Fact]
        public void RemoveAUserPickedFromTheServersList()
        {
            using (var monitor = new Monitor("Running"))
            using (monitor.Server.Connect("alice"))
            {
                monitor.Click("btnRemoveUser");
                var dialog = monitor.Dialog<RemoveUserForm>();
                var users = monitor.Control<CheckedListBox>("clbUsers", dialog);
                Assert.Equal(new[] { "alice" }, monitor.Ui(() => users.Items.Cast<string>().ToArray()));
                monitor.Ui(() => { users.SetItemChecked(0, true); return 0; });
                monitor.Close(dialog, DialogResult.OK);
                Assert.True(LicenceServer.Until(() => monitor.Server.Service.getUserByName("alice") == null));
            }
        }

        [Fact]
        public void GroupManagerCreatesDeletesGroupsAndAssignsUsers()
        {
            var groupsXml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "groups.xml");
            using (var monitor = new Monitor("Running"))
            {
                try
                {
                    monitor.Click("btnGroupMgr");
                    var manager = monitor.Dialog<GroupMgrForm>();
                    var name = monitor.Control<TextBox>("tbName", manager);
                    var groups = monitor.Control<ListView>("lvGroups", manager);
                    foreach (var group in new[] { "Design", "QA", "Obsolete" })
                    {
                        monitor.Ui(() => name.Text = group);
                        monitor.Click("btnAdd", manager);
                        Monitor.WaitFor(() => monitor.Ui(() => groups.Items.Cast<ListViewItem>().Any(item => item.Text == group)));
                    }
                    Action<string> select = group => monitor.Ui(() => groups.Items.Cast<ListViewItem>().Single(item => item.Text == group).Selected = true);

                    select("Obsolete");
                    monitor.Click("btnDelete", manager);
                    monitor.Close(monitor.MessageBox("Group Manager"), DialogResult.Yes);
                    Assert.Equal(2, monitor.Ui(() => groups.Items.Count));

                    select("Design");
                    monitor.Click("btnAddUsers", manager);
                    var addUsers = monitor.Dialog<AddUsersForm>();
                    var userName = monitor.Control<TextBox>("tbUserName", addUsers);
                    foreach (var user in new[] { "carol", "dave" })
                    {
                        monitor.Ui(() => userName.Text = user);
                        monitor.Click("btnAddUser", addUsers);
                        Monitor.WaitFor(() => monitor.Ui(() => userName.Text == ""));
                    }
                    monitor.Close(addUsers, DialogResult.OK);
                    var members = monitor.Control<ListBox>("lbUsers", manager);
                    Assert.Equal(new[] { "carol", "dave" }, monitor.Ui(() => members.Items.Cast<string>().ToArray()));

                    monitor.Click("btnUsersView", manager);
                    var usersView = monitor.Dialog<UsersViewForm>();
                    var grid = monitor.Control<DataGridView>("dgvUsersView", usersView);
                    monitor.Ui(() =>
                    {
                        var daveGroup = grid.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells[0].Value == "dave").Cells[1];
                        // Mono's DataGridView moves off its first current cell only at the second try
                        grid.CurrentCell = daveGroup;
                        grid.CurrentCell = daveGroup;
                        var combo = (ComboBox)grid.EditingControl;
                        combo.SelectedIndex = combo.Items.IndexOf("QA");
                        return 0;
                    });
                    monitor.Click("btnOk", usersView);
                    Monitor.WaitFor(() => monitor.Ui(() => !usersView.Visible));

                    monitor.Click("btnOk", manager);
                    Monitor.WaitFor(() => monitor.Ui(() => !manager.Visible));
                    var saved = new DraroLia.XmlBridge(string.Empty);
                    saved.loadGroupMgrXml(groupsXml);
                    Assert.Equal(new[] { "design", "qa" }, saved.GroupDict.Keys.OrderBy(key => key));
                    Assert.Equal("Design", saved.getUserGroup("carol"));
                    Assert.Equal("QA", saved.getUserGroup("dave"));
                }
                finally
                {
                    File.Delete(groupsXml);
                }
            }
        }

        [Fact]
        public void UsersViewOkWithoutAChangeGivesTheGroupManagerBack()
        {
            using (var monitor = new Monitor("Running"))
            {
                monitor.Click("btnGroupMgr");
                var manager = monitor.Dialog<GroupMgrForm>();
                monitor.Click("btnUsersView", manager);
                var usersView = monitor.Dialog<UsersViewForm>();
                monitor.Click("btnOk", usersView);
                Monitor.WaitFor(() => monitor.Ui(() => !usersView.Visible));
                monitor.Click("btnCancel", manager);
                Monitor.WaitFor(() => monitor.Ui(() => !manager.Visible));
            }
        }

        [Fact]
        public void UsersViewListsAUserOfTwoGroups()
        {
            var groupsXml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "groups.xml");
            File.WriteAllText(groupsXml, "<managment><groups><group name=\"Design\" desc=\"\"/><group name=\"QA\" desc=\"\"/></groups>"
                + "<users><user name=\"carol\" groupId=\"Design\" desc=\"\"/><user name=\"carol\" groupId=\"QA\" desc=\"\"/><user name=\"dave\" groupId=\"QA\" desc=\"\"/></users></managment>");
            try
            {
                using (var monitor = new Monitor("Running"))
                {
                    monitor.Click("btnGroupMgr");
                    var manager = monitor.Dialog<GroupMgrForm>();
                    monitor.Click("btnUsersView", manager);
                    var usersView = monitor.Dialog<UsersViewForm>();
                    var grid = monitor.Control<DataGridView>("dgvUsersView", usersView);
                    Thread.Sleep(500);
                    Assert.False(monitor.Ui(() => Application.OpenForms.Cast<Form>().Any(form => form.GetType().Name == "MessageBoxForm" && form.Visible)));
                    Assert.Equal(3, monitor.Ui(() => grid.Rows.Count));
                    monitor.Click("btnCancel", usersView);
                    Monitor.WaitFor(() => monitor.Ui(() => !usersView.Visible));
                    monitor.Click("btnCancel", manager);
                    Monitor.WaitFor(() => monitor.Ui(() => !manager.Visible));
                }
            }
            finally
            {
                File.Delete(groupsXml);
            }
        }

        [Fact]
        public void AuthorizedBorrowersAndBorrowedUsersDialogs()
        {
            var borrowedXml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "borrowed.xml");
            var expiry = DateTime.UtcNow.AddDays(2).ToString(DraroLia.EndPoint.EXPIRATION_FMT);
            File.WriteAllText(borrowedXml, "<managment><borrowed_list><endpoint user_name=\"erin\" licence=\"net.cml\" user_ip=\"10.0.0.7\" user_key=\"k1\" exp_date=\"" + expiry
                + "\" prod_name=\"ProdX\" prod_ver=\"3\" /></borrowed_list><authorized_list><endpoint user_name=\"erin\" /><endpoint user_name=\"frank\" /></authorized_list></managment>");
            using (var monitor = new Monitor())
            {
                try
                {
                    monitor.Click("btnAuthorizedBorrow");
                    var authorized = monitor.Dialog<AuthorizedBorrowUsersForm>();
                    var grid = monitor.Control<DataGridView>("dgvUsers", authorized);
                    var rows = monitor.Ui(() => grid.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).ToList());
                    Assert.Equal(new[] { "erin:True", "frank:True" }, monitor.Ui(() => rows.Select(row => row.Cells[3].Value + ":" + row.Cells[0].Value).OrderBy(text => text).ToArray()));
                    monitor.Ui(() =>
                    {
                        rows.Single(row => (string)row.Cells[3].Value == "frank").Cells[0].Value = false;
                        return grid.Rows.Add(true, "", "", "gina", "");
                    });
                    monitor.Click("btnOk", authorized);
                    Monitor.WaitFor(() => monitor.Ui(() => !authorized.Visible));

                    var saved = new DraroLia.XmlBridge(string.Empty);
                    Assert.True(saved.LoadBorrowedXml());
                    Assert.Equal(new[] { "erin", "gina" }, saved.AuthorizedBag.Select(endPoint => endPoint.UserName).OrderBy(name => name));

                    monitor.Click("btnBorrowedUserList");
                    var borrowed = monitor.Dialog<BorrowedUserListForm>();
                    var list = monitor.Control<ListView>("lvBorrowed", borrowed);
                    Assert.Equal(new[] { "erin", "net.cml", "ProdX", "3", expiry }, monitor.Ui(() => list.Items.Cast<ListViewItem>().Single().SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text).ToArray()));
                    monitor.Close(borrowed, DialogResult.Cancel);
                }
                finally
                {
                    File.Delete(borrowedXml);
                }
            }
        }
    }
}
