/*
 * Models a named group that holds a set of user rows and a set of module rows, each in a DataTable
 * keyed on its name column. The users table exists from construction. The modules table stays null
 * until parseXmlNode finds items or addModule is called, so module queries and removals must allow
 * for a null table. parseXmlNode reads module names from an itemList element and keeps only names
 * in the supplied list. buildXmlNode writes the current modules back out as an itemList element.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;

namespace DraroLia
{
    public class Group
    {
        private Int32 usersCount;
        private Int32 modulesCount;
        private string name;
        private string description;

        //DataTable containing the modules names...
        public DataTable modulesTbl;

        //DataTable containing the users names...
        public DataTable usersTbl;

        public Group(string gname, string gdescription)
        {
            name = gname;
            description = gdescription;
            usersTbl = new DataTable();
            // Columns.Add returns the new column, so the user-name column becomes the primary key.
            // Adding a second user with the same name throws ConstraintException, and Rows.Find in
            // removeUser and hasUser looks users up by this name.
            usersTbl.PrimaryKey = new DataColumn[] { usersTbl.Columns.Add("DT_UserName") };
            usersTbl.Columns.Add("DT_UserDesc");
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public DataRowCollection Users
        {
            get
            {
                if (usersTbl == null)
                {
                    return null;
                }
                else
                {
                    return usersTbl.Rows;
                }
            }
        }

        /// <summary>
        /// Parse groups node, and build the group data structures...
        /// NOTE: the modules that are not included in the list given (modList) will be removed from group!!
        /// </summary>
        public void parseXmlNode(XmlNode grpNode, List<string> modList)
        {
            //we don't need the 'users' node, as we have only users without group...
            //Retrieve items node
            XmlNode itemList = grpNode["itemList"];
            // Without items the method returns before touching modulesTbl, so any earlier module
            // table is kept.
            if (itemList == null || !itemList.HasChildNodes)
            {
                return;
            }
            //Initializing group modules DataTable object
            modulesTbl = new DataTable();
            // A fresh table replaces the old one, so modules from an earlier parse or addModule
            // call are discarded. Because of this key, a name listed twice in itemList throws on
            // the second Rows.Add.
            modulesTbl.PrimaryKey = new DataColumn[] { modulesTbl.Columns.Add("DT_ModuleName") };
            modulesCount = itemList.ChildNodes.Count;
            for (int j = 0; j < modulesCount; j++)
            {
                string mname = itemList.ChildNodes[j].InnerText;
                //NOTE: if the module is not valid, will skip it...
                if (modList == null || modList.Contains(mname) == false)
                    continue;

                modulesTbl.Rows.Add(mname);
            }
        }


        public void addUser(string userName, string descr)
        {
            usersTbl.Rows.Add(new string[] { userName, descr });
            usersCount = usersTbl.Rows.Count;
        }

        /*!
	      <remarks>
	        This function used to insert group data into panelXmlData XmlElement
            </remarks>
        */
        public XmlNode buildXmlNode(XmlDocument xmlDoc)
        {
            XmlNode items;

            if (modulesTbl == null)
                return null;

            // The element is created by xmlDoc but not attached to it, so the caller must append
            // the returned node.
            items = xmlDoc.CreateElement("itemList");

            foreach (DataRow row in modulesTbl.Rows)
            {
                foreach (object data in row.ItemArray)
                {
                    XmlNode node = xmlDoc.CreateElement("module");
                    node.InnerText = data.ToString();
                    if (String.IsNullOrEmpty(node.InnerText) == false)
                        items.AppendChild(node);
                }
            }

            return items;
        }

        //returns true if module is in group...
        public bool hasModule(string modName)
        {
            // Rows.Contains searches by the primary key, so the match is on the exact module name.
            if (modulesTbl == null || modulesTbl.Rows.IsNullOrEmpty())
                return false;
            else
                return modulesTbl.Rows.Contains(modName);
        }

        public void addModule(string modName)
        {
            if (modulesTbl == null)
            {
                modulesTbl = new DataTable();
                modulesTbl.PrimaryKey = new DataColumn[] { 
					modulesTbl.Columns.Add("DT_ModuleName") };
            }

            modulesTbl.Rows.Add(modName);
            modulesCount = modulesTbl.Rows.Count;
        }

        public void removeModule(string modName)
        {
            DataRow row = null;
            try
            {
                // While modulesTbl is still null this access throws, and the catch returns
                // quietly, so removing a module from a group that has none does nothing.
                row = modulesTbl.Rows.Find(modName);
            }
            catch
            {
                return;
            }
            if (row != null)
            {
                modulesTbl.Rows.Remove(row);
                modulesCount--;
            }
        }

        public void removeUser(string uName)
        {
            DataRow row = null;
            try
            {
                row = usersTbl.Rows.Find(uName);
            }
            catch
            {
                return;
            }
            if (row != null)
            {
                usersTbl.Rows.Remove(row);
                usersCount--;
            }
        }

        //returns true if user is in group...
        public bool hasUser(string userName)
        {
            if (usersTbl == null || usersTbl.Rows.IsNullOrEmpty())
                return false;
            else
            {
                DataRow row = null;
                try
                {
                    row = usersTbl.Rows.Find(userName);
                }
                catch
                {
                    return false;
                }
                return row != null;
            }
        }

        public void clean()
        {
            // Only rows are removed. Both tables and their key columns remain, so the group can be
            // refilled without creating them again.
            if (usersTbl != null)
                usersTbl.Clear();

            if (modulesTbl != null)
                modulesTbl.Clear();
        }
    }
}
