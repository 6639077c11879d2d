using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DraroLia;

/// <summary>
/// Picks the users allowed to borrow licences. The rows are the directory's users plus those already in
/// borrowed.xml's authorized list; a user the directory lacks is added by typing a name in the last row.
/// OK saves the checked user names to borrowed.xml.
/// </summary>
public class AuthorizedBorrowUsersForm : Form
{
    private XmlBridge xmlBridge;
    private DataGridView dgvUsers;
    private Button btnOk;
    private Button btnCancel;

    public AuthorizedBorrowUsersForm()
    {
        InitializeComponent();
        Text = ResourcesBridge.GetString("IDS_AUTHORIZED_BORROW_USERS_FORM_TITLE");
        dgvUsers.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = ResourcesBridge.GetString("IDS_AUTHORIZED_BORROW_SELECT"), Width = 50 });
        foreach (var key in new[] { "IDS_AUTHORIZED_BORROW_FIRST_NAME", "IDS_AUTHORIZED_BORROW_LAST_NAME", "IDS_AUTHORIZED_BORROW_USER_NAME", "IDS_AUTHORIZED_BORROW_PRINCIPAL_NAME" })
            dgvUsers.Columns.Add(key, ResourcesBridge.GetString(key));
        btnOk.Text = ResourcesBridge.GetString("IDS_GRP_BTN_OK");
        btnCancel.Text = ResourcesBridge.GetString("IDS_GRP_BTN_CANCEL");
    }

    /// <summary>
    /// Fills the rows; the users of the authorized list come checked.
    /// </summary>
    public bool InitForm()
    {
        xmlBridge = new XmlBridge(string.Empty);
        xmlBridge.LoadBorrowedXml();
        var authorized = xmlBridge.AuthorizedBag == null ? new List<string>() : xmlBridge.AuthorizedBag.Select(endPoint => endPoint.UserName).ToList();
        foreach (var user in GetDirectoryUsers())
            dgvUsers.Rows.Add(authorized.Remove(user[2]), user[0], user[1], user[2], user[3]);
        foreach (var userName in authorized)
            dgvUsers.Rows.Add(true, "", "", userName, "");
        return true;
    }

    /// <summary>
    /// First name, last name, user name and principal name of each user of the directory (Active
    /// Directory); none when there is no directory to ask.
    /// </summary>
    private static IEnumerable<string[]> GetDirectoryUsers()
    {
        var properties = new[] { "givenName", "sn", "sAMAccountName", "userPrincipalName" };
        try
        {
            using (var searcher = new DirectorySearcher("(&(objectCategory=person)(objectClass=user))", properties))
            using (var results = searcher.FindAll())
                return results.Cast<SearchResult>().Select(result => properties.Select(p => result.Properties[p].Count > 0 ? result.Properties[p][0].ToString() : "").ToArray()).ToList();
        }
        catch (Exception)
        {
            return new string[0][];
        }
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
        dgvUsers.EndEdit();
        var selected = dgvUsers.Rows.Cast<DataGridViewRow>()
            .Where(row => !row.IsNewRow && true.Equals(row.Cells[0].Value) && !string.IsNullOrEmpty(row.Cells[3].Value as string))
            .Select(row => (string)row.Cells[3].Value).Distinct().ToList();
        if (!xmlBridge.SaveAuthorizedUsersXml(selected))
        {
            MessageBox.Show(ResourcesBridge.GetString("IDS_GROUP_LAUNCH_ERROR"));
            return;
        }
        DialogResult = DialogResult.OK;
    }

    private void InitializeComponent()
    {
        dgvUsers = new DataGridView { Name = "dgvUsers", Bounds = new Rectangle(12, 12, 560, 280), RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        btnOk = new Button { Name = "btnOk", Bounds = new Rectangle(412, 300, 76, 26) };
        btnCancel = new Button { Name = "btnCancel", Bounds = new Rectangle(496, 300, 76, 26), DialogResult = DialogResult.Cancel };
        btnOk.Click += btnOk_Click;
        Controls.AddRange(new Control[] { dgvUsers, btnOk, btnCancel });
        CancelButton = btnCancel;
        ClientSize = new Size(584, 338);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
    }
}
