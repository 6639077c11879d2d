using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DraroLia;

/// <summary>
/// Lists the users the licence server reported; the ones checked when Remove is pressed are given back,
/// ':'-joined, by SelectedUsers.
/// </summary>
public class RemoveUserForm : Form
{
    private CheckedListBox clbUsers;
    private Label lblWarning;
    private Button btnRemove;
    private Button btnCancel;

    public RemoveUserForm(List<string> users)
    {
        InitializeComponent();
        clbUsers.Items.AddRange(users.ToArray());
        Text = ResourcesBridge.GetString("IDS_REMOVE_USER_FORM_TITLE");
        lblWarning.Text = ResourcesBridge.GetString("IDS_REMOVE_USER_WARNING");
        btnRemove.Text = ResourcesBridge.GetString("IDS_REMOVE_USER_FORM_REMOVEUSER");
        btnCancel.Text = ResourcesBridge.GetString("IDS_GRP_BTN_CANCEL");
    }

    public string SelectedUsers
    {
        get { return string.Join(":", clbUsers.CheckedItems.Cast<string>()); }
    }

    private void InitializeComponent()
    {
        clbUsers = new CheckedListBox { Name = "clbUsers", CheckOnClick = true, Bounds = new Rectangle(12, 12, 300, 196) };
        lblWarning = new Label { Name = "lblWarning", Bounds = new Rectangle(12, 214, 300, 32) };
        btnRemove = new Button { Name = "btnRemove", Bounds = new Rectangle(152, 252, 76, 26), DialogResult = DialogResult.OK };
        btnCancel = new Button { Name = "btnCancel", Bounds = new Rectangle(236, 252, 76, 26), DialogResult = DialogResult.Cancel };
        Controls.AddRange(new Control[] { clbUsers, lblWarning, btnRemove, btnCancel });
        AcceptButton = btnRemove;
        CancelButton = btnCancel;
        ClientSize = new Size(324, 290);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
    }
}
