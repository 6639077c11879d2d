using System.Drawing;
using System.Windows.Forms;
using DraroLia;

/// <summary>
/// Shows the licences borrowed from this server, as recorded in borrowed.xml beside the program.
/// </summary>
public class BorrowedUserListForm : Form
{
    private ListView lvBorrowed;

    public BorrowedUserListForm()
    {
        InitializeComponent();
        Text = ResourcesBridge.GetString("IDS_BORROWED_USERS_TITLE");
        foreach (var key in new[] { "IDS_BORROWED_USERS_USER_NAME", "IDS_BORROWED_USERS_LICENSE", "IDS_BORROWED_USERS_PRODUCT_NAME", "IDS_BORROWED_USERS_PRODUCT_VERSION", "IDS_BORROWED_USERS_EXPIRATION_DATE" })
            lvBorrowed.Columns.Add(ResourcesBridge.GetString(key), 120);
    }

    /// <summary>
    /// Lists the current borrows that borrowed.xml holds; with no file the list stays empty.
    /// </summary>
    public bool InitForm()
    {
        var xmlBridge = new XmlBridge(string.Empty);
        if (xmlBridge.LoadBorrowedXml())
        {
            foreach (var endPoint in xmlBridge.BorrowedDict.Values)
                lvBorrowed.Items.Add(new ListViewItem(new[] { endPoint.UserName, endPoint.Licence, endPoint.ProdName, endPoint.ProdVersion, endPoint.ExpDate.ToString(EndPoint.EXPIRATION_FMT) }));
        }
        return true;
    }

    private void InitializeComponent()
    {
        lvBorrowed = new ListView { Name = "lvBorrowed", View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };
        Controls.Add(lvBorrowed);
        ClientSize = new Size(620, 260);
        StartPosition = FormStartPosition.CenterParent;
    }
}
