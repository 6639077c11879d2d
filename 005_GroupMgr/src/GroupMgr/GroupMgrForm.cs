using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Text;
using System.Windows.Forms;
using DraroLia;

namespace GroupMgr
{
    /// <summary>
    /// The group manager: creates and deletes the groups of groups.xml beside the program, adds users to a
    /// group and opens the users view to move users between groups. OK saves groups.xml. The module list
    /// that keeps the groups' modules is the one the licence service publishes in shared memory.
    /// </summary>
    public class GroupMgrForm : Form
    {
        private readonly string groupsXmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "groups.xml");
        private XmlBridge xmlBridge;
        private ListView lvGroups;
        private ListBox lbUsers;
        private Label lblName;
        private Label lblDesc;
        private Label lblUsers;
        private TextBox tbName;
        private TextBox tbDesc;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnAddUsers;
        private Button btnUsersView;
        private Button btnOk;
        private Button btnCancel;
        private ToolTip toolTip1;

        public GroupMgrForm()
        {
            InitializeComponent();
            UpdateControlsText();
            xmlBridge = new XmlBridge(ReadModuleList());
            var error = xmlBridge.loadGroupMgrXml(groupsXmlPath);
            if (!string.IsNullOrEmpty(error))
                MessageBox.Show(error, ResourcesBridge.GetString("IDS_GROUP_LAUNCH_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            FillGroups();
        }

        private void UpdateControlsText()
        {
            Text = ResourcesBridge.GetString("IDS_GRP_MAIN_TITLE");
            lvGroups.Columns.Add(ResourcesBridge.GetString("IDS_GROUP_NAME"), 140);
            lvGroups.Columns.Add(ResourcesBridge.GetString("IDS_GROUP_DESCRIPTION"), 220);
            lblName.Text = ResourcesBridge.GetString("IDS_GROUP_GROUP_NAME");
            lblDesc.Text = ResourcesBridge.GetString("IDS_GROUP_FORM_DESC");
            lblUsers.Text = ResourcesBridge.GetString("IDS_GRP_USERS");
            btnAdd.Text = ResourcesBridge.GetString("IDS_GROUP_FORM_BTN_ADD");
            btnDelete.Text = ResourcesBridge.GetString("IDS_GROUP_REMOVE_GROUP_TOOLTIP");
            btnAddUsers.Text = ResourcesBridge.GetString("IDS_GROUP_ADD_USERS_TOOLTIP");
            btnUsersView.Text = ResourcesBridge.GetString("IDS_GRP_BTN_USERS_VIEW");
            btnOk.Text = ResourcesBridge.GetString("IDS_GRP_BTN_OK");
            btnCancel.Text = ResourcesBridge.GetString("IDS_GRP_BTN_CANCEL");
            toolTip1.SetToolTip(btnAdd, ResourcesBridge.GetString("IDS_GROUP_ADD_GROUP_TOOLTIP"));
        }

        /// <summary>
        /// The ';'-separated module list (UTF-16) that the service writes to "Global\ModulesList"; empty
        /// when the service published none.
        /// </summary>
        private static string ReadModuleList()
        {
            try
            {
                using (var mmf = MemoryMappedFile.OpenExisting("Global\\ModulesList", MemoryMappedFileRights.Read))
                using (var reader = new StreamReader(mmf.CreateViewStream(0, 0, MemoryMappedFileAccess.Read), Encoding.Unicode))
                    return reader.ReadToEnd().TrimEnd('\0');
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private void FillGroups()
        {
            lvGroups.Items.Clear();
            foreach (var group in xmlBridge.GroupDict.Values)
                lvGroups.Items.Add(new ListViewItem(new[] { group.Name, group.Description }));
            FillUsers();
        }

        private Group SelectedGroup
        {
            get { return lvGroups.SelectedItems.Count == 0 ? null : xmlBridge.GroupDict[lvGroups.SelectedItems[0].Text.ToLower()]; }
        }

        private void FillUsers()
        {
            lbUsers.Items.Clear();
            if (SelectedGroup != null)
                foreach (DataRow user in SelectedGroup.Users)
                    lbUsers.Items.Add(user.ItemArray[0]);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            var name = tbName.Text.Trim();
            if (name.Length == 0)
                return;
            if (!xmlBridge.GroupDict.TryAdd(name.ToLower(), new Group(name, tbDesc.Text)))
            {
                MessageBox.Show(ResourcesBridge.GetString("IDS_GROUP_GROUP_ALREADY_EXIST"));
                return;
            }
            tbName.Clear();
            tbDesc.Clear();
            FillGroups();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            var group = SelectedGroup;
            if (group == null || MessageBox.Show(ResourcesBridge.GetString("IDS_GROUP_DELETE_GROUP_WARNING"), Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            xmlBridge.GroupDict.TryRemove(group.Name.ToLower(), out group);
            FillGroups();
        }

        /// <summary>
        /// Adds the picked users to the selected group; a user already in a group is refused, since a user
        /// belongs to one group only.
        /// </summary>
        private void btnAddUsers_Click(object sender, EventArgs e)
        {
            var group = SelectedGroup;
            if (group == null)
                return;
            using (var addUsers = new AddUsersForm())
            {
                if (addUsers.ShowDialog(this) != DialogResult.OK)
                    return;
                foreach (var userName in addUsers.Users)
                {
                    if (xmlBridge.getUserGroup(userName) != null)
                        MessageBox.Show(ResourcesBridge.GetString("IDS_GROUP_USER_ALREADY_EXIST") + " " + userName);
                    else
                        group.addUser(userName, "");
                }
            }
            FillUsers();
        }

        private void btnUsersView_Click(object sender, EventArgs e)
        {
            new UsersViewForm(xmlBridge.GroupDict).ShowDialog(this);
            FillUsers();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            var groupsTbl = new DataTable();
            groupsTbl.Columns.Add("DT_GroupName");
            groupsTbl.Columns.Add("DT_GroupDesc");
            foreach (var group in xmlBridge.GroupDict.Values)
                groupsTbl.Rows.Add(group.Name, group.Description);
            var error = xmlBridge.saveGroupMgrXml(groupsTbl, groupsXmlPath);
            if (!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error, ResourcesBridge.GetString("IDS_GROUP_LAUNCH_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            toolTip1 = new ToolTip();
            lblName = new Label { Name = "lblName", Bounds = new Rectangle(12, 15, 90, 20) };
            tbName = new TextBox { Name = "tbName", Bounds = new Rectangle(104, 12, 150, 20) };
            lblDesc = new Label { Name = "lblDesc", Bounds = new Rectangle(12, 41, 90, 20) };
            tbDesc = new TextBox { Name = "tbDesc", Bounds = new Rectangle(104, 38, 250, 20) };
            btnAdd = new Button { Name = "btnAdd", Bounds = new Rectangle(360, 36, 76, 24) };
            lvGroups = new ListView { Name = "lvGroups", View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Bounds = new Rectangle(12, 68, 424, 200) };
            btnDelete = new Button { Name = "btnDelete", Bounds = new Rectangle(12, 274, 130, 26) };
            lblUsers = new Label { Name = "lblUsers", Bounds = new Rectangle(448, 15, 180, 20) };
            lbUsers = new ListBox { Name = "lbUsers", Bounds = new Rectangle(448, 38, 180, 230) };
            btnAddUsers = new Button { Name = "btnAddUsers", Bounds = new Rectangle(448, 274, 180, 26) };
            btnUsersView = new Button { Name = "btnUsersView", Bounds = new Rectangle(12, 316, 130, 26) };
            btnOk = new Button { Name = "btnOk", Bounds = new Rectangle(468, 316, 76, 26) };
            btnCancel = new Button { Name = "btnCancel", Bounds = new Rectangle(552, 316, 76, 26), DialogResult = DialogResult.Cancel };
            btnAdd.Click += btnAdd_Click;
            btnDelete.Click += btnDelete_Click;
            btnAddUsers.Click += btnAddUsers_Click;
            btnUsersView.Click += btnUsersView_Click;
            btnOk.Click += btnOk_Click;
            lvGroups.SelectedIndexChanged += (sender, e) => FillUsers();
            Controls.AddRange(new Control[] { lblName, tbName, lblDesc, tbDesc, btnAdd, lvGroups, btnDelete, lblUsers, lbUsers, btnAddUsers, btnUsersView, btnOk, btnCancel });
            CancelButton = btnCancel;
            ClientSize = new Size(640, 354);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
