/*
 * Shows a dialog that lists each user of the given groups, plus users returned by
 * AddUsersForm.getDomainUsers that belong to no group, and lets a group be picked per user from a
 * combo column. The constructor keeps the shared group dictionary and sets localized texts; Load
 * then builds the two columns and fills the rows. The grpUsers map records each tracked user's
 * original and edited group. Combo selections update the edited slot, and OK applies each
 * difference by adding the user to the new group and removing them from the old one in the shared
 * dictionary.
 */
using DraroLia;
using System;
using System.Windows.Forms;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace GroupMgr
{
    public class UsersViewForm : Form
    {
        /// <summary>
        /// Localized label used both as the first combo choice and as the marker for "no group" in
        /// grpUsers and btnOk_Click.
        /// </summary>
        private string NOT_SET = DraroLia.ResourcesBridge.GetString("IDS_GRP_NOT_SET");
        /// <summary>
        /// Combo choices, with NOT_SET at index 0 followed by group names; a combo SelectedIndex
        /// indexes straight into this array because it is the column's DataSource.
        /// </summary>
        String[] comboItems;
        ConcurrentDictionary<String, Group> users;   //Collection used to store all the groups
        /// <summary>
        /// User name mapped to {original group, edited group}; the initial capacity is only a
        /// starting size and grows as users are added.
        /// </summary>
        Dictionary<String, String[]> grpUsers = new System.Collections.Generic.Dictionary<string, string[]>(90);
    
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dgvUsersView;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// The dictionary is shared with the caller, not copied, so OK changes the caller's groups
        /// in place.
        /// </summary>
        public UsersViewForm(ConcurrentDictionary<String, Group> usersDict)
        {
            users = usersDict;
            InitializeComponent();
            UpdateControlsText();
        }

        private void UpdateControlsText()
        {
            this.Text = DraroLia.ResourcesBridge.GetString("IDS_GRP_BTN_USERS_VIEW");
            btnOk.Text = DraroLia.ResourcesBridge.GetString("IDS_GRP_BTN_OK");
            btnCancel.Text = DraroLia.ResourcesBridge.GetString("IDS_GRP_BTN_CANCEL");
        }

        /// <summary>
        /// If setup or filling throws, a warning is shown and the grid keeps whatever columns and
        /// rows were added before the failure.
        /// </summary>
        private void UsersViewForm_Load(object sender, EventArgs e)
        {
            try
            {
                SetUpDataGridView();
                // Adding groups information to dgvUsersView's rows:
                FillDataGridView();
            }
            catch (Exception)
            {
                MessageBox.Show(DraroLia.ResourcesBridge.GetString("IDS_GROUP_USER_VIEW_PROBLEM"), DraroLia.ResourcesBridge.GetString("IDS_GROUP_LAUNCH_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void FillDataGridView()
        {
            string userName = string.Empty;

            // Fill data grid with the users that are already in the groups
            foreach (Group group in users.Values)
            {
                if (group.Users != null)
                {
                    foreach(System.Data.DataRow user in group.Users)
                    {
                        // The first column of each user DataRow is taken as the user name.
                        userName = user.ItemArray[0].ToString();
                        dgvUsersView.Rows.Add(new object[] { userName, group.Name });
                        // A user name that appears in more than one group keeps the first group
                        // as its tracked entry.
                        if (!grpUsers.ContainsKey(userName))
                        {
                            // Both slots start equal, so the user counts as unchanged until a
                            // combo selection overwrites slot 1.
                            grpUsers.Add(userName, new string[] { group.Name, group.Name });
                        }
                    }
                }
            }

            string[] localUsers = AddUsersForm.getDomainUsers();
            if (localUsers == null || localUsers.Length == 0)
            {
                return;
            }

            // Add missing local users to dgvUsersView. (groupname: NotSet)
            foreach (string user in localUsers)
            {
                if (!grpUsers.ContainsKey(user))
                {
                    // These rows are not added to grpUsers; an entry is created only when a group
                    // is picked for them.
                    dgvUsersView.Rows.Add(new object[] { user, NOT_SET});
                }
            }
        }

        private void SetUpDataGridView()
        {
            dgvUsersView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgvUsersView_EditingControlShowing);
            // Entering a cell starts editing at once, so the combo editing control and its
            // handlers are set up without an extra click.
            dgvUsersView.EditMode = DataGridViewEditMode.EditOnEnter;

            // AddTextColumns must be called before AddComboBoxColumns.
            AddTextColumns();
            AddComboBoxColumns();
        }

        private void dgvUsersView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only combo cells produce this control type; text cells give null and are left alone.
            DataGridViewComboBoxEditingControl comboControl = e.Control as DataGridViewComboBoxEditingControl;
            if (comboControl != null)
            {
                comboControl.SelectedIndexChanged += new EventHandler(comboControl_SelectedIndexChanged);
            }

            if (comboControl != null && comboControl.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                // DropDownList stops free text, so every selection is an index into comboItems.
                comboControl.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }

        private void comboControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl change = sender as DataGridViewComboBoxEditingControl;

            if (change.SelectedIndex >= 0)
            {
                // Cells[0] is the user-name text column, which is why the text column must be
                // added first.
                string key = this.dgvUsersView.Rows[change.EditingControlRowIndex].Cells[0].Value.ToString();
                if (grpUsers.ContainsKey(key))
                {
                    grpUsers[key][1] = comboItems[change.SelectedIndex];
                }
                else //If the key text was changed previously
                {
                    // Example: a grid user "u1" shown as NOT_SET picks index 2, giving the entry
                    // {NOT_SET, comboItems[2]}, so OK adds u1 to that group and removes it from
                    // none.
                    grpUsers.Add(key, new String[] { NOT_SET, comboItems[change.SelectedIndex]});
                }        
            }
        }

        private void dgvUsersView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewComboBoxCell cCell = this.dgvUsersView[e.ColumnIndex, e.RowIndex] as DataGridViewComboBoxCell;
            if (cCell != null && cCell.Items.Count > 0 && cCell.Value != cCell.Items[0])
            {
                cCell.Value = cCell.Items[0];
            }
        }

        private void AddTextColumns()
        {
            DataGridViewTextBoxColumn cCellText = new DataGridViewTextBoxColumn();
            cCellText.Width = 80;
            cCellText.HeaderText = DraroLia.ResourcesBridge.GetString("IDS_USER_NAME");
            cCellText.ReadOnly = true;
            dgvUsersView.Columns.Add(cCellText);
        }

        private void AddComboBoxColumns()
        {
            // One slot per group plus one for NOT_SET; groups with an empty name are skipped.
            comboItems = new String[users.Count + 1];
            comboItems[0] = NOT_SET;
            int comboItemsIndex = 1;
            foreach (Group group in users.Values)
            {
                if (!string.IsNullOrEmpty(group.Name))
                {
                    comboItems[comboItemsIndex++] = group.Name;
                }
            }

            var comboColumn = new DataGridViewComboBoxColumn();
            comboColumn.HeaderText = DraroLia.ResourcesBridge.GetString("IDS_GROUP_NAME");
            comboColumn.DropDownWidth = 160;
            comboColumn.Width = 100;
            comboColumn.MaxDropDownItems = 5;
            comboColumn.FlatStyle = FlatStyle.Flat;
            comboColumn.DataSource = comboItems;
            dgvUsersView.Columns.Add(comboColumn);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            foreach(string userKey in grpUsers.Keys)
            {
                String origGroup = grpUsers[userKey][0];
                String editGroup = grpUsers[userKey][1];
                // Unchanged entries are skipped; for a changed entry, the add is done before the
                // remove.
                if (!(editGroup == origGroup))
                {
                    if (editGroup != NOT_SET)
                    {
                        // Groups are looked up by the lower-cased name, so the dictionary keys are
                        // expected to be lower case.
                        users[editGroup.ToLower()].addUser(userKey, null);
                        // OK is reported only when at least one add or remove ran; otherwise the
                        // dialog result is left as it was.
                        DialogResult = DialogResult.OK;
                    }
                    if (origGroup != NOT_SET)
                    {
                        users[origGroup.ToLower()].removeUser(userKey);
                        DialogResult = DialogResult.OK;
                    }
                }
            }
            Close();
        }

        private void Close_Click(object sender, EventArgs e)
        {
            // Cancel closes without applying any edits held in grpUsers.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid and buttons and wires Load, OK and Cancel to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvUsersView = new System.Windows.Forms.DataGridView();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsersView)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvUsersView
            // 
            this.dgvUsersView.AllowUserToAddRows = false;
            this.dgvUsersView.AllowUserToDeleteRows = false;
            this.dgvUsersView.AllowUserToResizeRows = false;
            this.dgvUsersView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvUsersView.BackgroundColor = System.Drawing.Color.White;
            this.dgvUsersView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvUsersView.ColumnHeadersHeight = 30;
            this.dgvUsersView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvUsersView.Location = new System.Drawing.Point(13, 13);
            this.dgvUsersView.MultiSelect = false;
            this.dgvUsersView.Name = "dgvUsersView";
            this.dgvUsersView.RowHeadersVisible = false;
            this.dgvUsersView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvUsersView.Size = new System.Drawing.Size(322, 278);
            this.dgvUsersView.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(171, 297);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(79, 30);
            this.btnOk.TabIndex = 1;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(256, 297);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 30);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.Close_Click);
            // 
            // UsersViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(347, 333);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dgvUsersView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UsersViewForm";
            this.Load += new System.EventHandler(this.UsersViewForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsersView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
