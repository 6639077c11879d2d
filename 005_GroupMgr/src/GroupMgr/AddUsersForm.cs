using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GroupMgr
{
    /// <summary>
    /// Picks users to add to a group: the directory's users, and any name typed in and added with Add.
    /// The checked names are given back by Users when the form closes with OK.
    /// </summary>
    public class AddUsersForm : Form
    {
        private CheckedListBox clbUsers;
        private Label lblUserName;
        private TextBox tbUserName;
        private Button btnAddUser;
        private Button btnOk;
        private Button btnCancel;

        public AddUsersForm()
        {
            InitializeComponent();
            clbUsers.Items.AddRange(getDomainUsers());
            Text = DraroLia.ResourcesBridge.GetString("IDS_ADDUSER_FORM_TITLE");
            lblUserName.Text = DraroLia.ResourcesBridge.GetString("IDS_ADDUSER_FORM_USERNAME");
            btnAddUser.Text = DraroLia.ResourcesBridge.GetString("IDS_ADDUSER_FORM_ADDUSER");
            btnOk.Text = DraroLia.ResourcesBridge.GetString("IDS_ADDUSER_FORM_ADDUSERLIST");
            btnCancel.Text = DraroLia.ResourcesBridge.GetString("IDS_GRP_BTN_CANCEL");
        }

        public List<string> Users
        {
            get { return clbUsers.CheckedItems.Cast<string>().ToList(); }
        }

        /// <summary>
        /// The user names (sAMAccountName) of the directory (Active Directory); none when there is no
        /// directory to ask.
        /// </summary>
        public static string[] getDomainUsers()
        {
            try
            {
                using (var searcher = new DirectorySearcher("(&(objectCategory=person)(objectClass=user))", new[] { "sAMAccountName" }))
                using (var results = searcher.FindAll())
                    return results.Cast<SearchResult>().Select(result => result.Properties["sAMAccountName"][0].ToString()).ToArray();
            }
            catch (Exception)
            {
                return new string[0];
            }
        }

        private void btnAddUser_Click(object sender, EventArgs e)
        {
            var userName = tbUserName.Text.Trim();
            if (userName.Length == 0)
                return;
            if (!clbUsers.Items.Contains(userName))
                clbUsers.Items.Add(userName);
            clbUsers.SetItemChecked(clbUsers.Items.IndexOf(userName), true);
            tbUserName.Clear();
        }

        private void InitializeComponent()
        {
            lblUserName = new Label { Name = "lblUserName", Bounds = new Rectangle(12, 15, 80, 20) };
            tbUserName = new TextBox { Name = "tbUserName", Bounds = new Rectangle(96, 12, 136, 20) };
            btnAddUser = new Button { Name = "btnAddUser", Bounds = new Rectangle(238, 10, 74, 24) };
            clbUsers = new CheckedListBox { Name = "clbUsers", CheckOnClick = true, Bounds = new Rectangle(12, 42, 300, 196) };
            btnOk = new Button { Name = "btnOk", Bounds = new Rectangle(132, 246, 96, 26), DialogResult = DialogResult.OK };
            btnCancel = new Button { Name = "btnCancel", Bounds = new Rectangle(236, 246, 76, 26), DialogResult = DialogResult.Cancel };
            btnAddUser.Click += btnAddUser_Click;
            Controls.AddRange(new Control[] { lblUserName, tbUserName, btnAddUser, clbUsers, btnOk, btnCancel });
            AcceptButton = btnAddUser;
            CancelButton = btnCancel;
            ClientSize = new Size(324, 284);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
