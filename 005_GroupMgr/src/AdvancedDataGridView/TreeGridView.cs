using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AdvancedDataGridView
{
    /// <summary>
    /// A DataGridView that shows a tree: every row is a node, each node's children follow it, and the
    /// first cell of a child is indented by its level.
    /// </summary>
    public class TreeGridView : DataGridView
    {
        public TreeGridView()
        {
            Nodes = new TreeGridNodeCollection(this, null);
        }

        public TreeGridNodeCollection Nodes { get; }

        public ImageList ImageList { get; set; }

        public bool ShowLines { get; set; }
    }

    public class TreeGridNode : DataGridViewRow
    {
        internal TreeGridNodeCollection children;
        internal int level;

        public TreeGridNodeCollection Nodes
        {
            get { return children; }
        }

        internal TreeGridNode LastDescendant
        {
            get { return children.Count == 0 ? this : children[children.Count - 1].LastDescendant; }
        }
    }

    public class TreeGridNodeCollection : IEnumerable
    {
        private readonly List<TreeGridNode> nodes = new List<TreeGridNode>();
        private readonly TreeGridView grid;
        private readonly TreeGridNode owner;

        internal TreeGridNodeCollection(TreeGridView grid, TreeGridNode owner)
        {
            this.grid = grid;
            this.owner = owner;
        }

        public int Count
        {
            get { return nodes.Count; }
        }

        public TreeGridNode this[int index]
        {
            get { return nodes[index]; }
        }

        /// <summary>
        /// Adds a node with these cell values as the last child, in the grid right after the owner's
        /// last descendant.
        /// </summary>
        public TreeGridNode Add(params object[] values)
        {
            var node = new TreeGridNode { level = owner == null ? 0 : owner.level + 1 };
            node.children = new TreeGridNodeCollection(grid, node);
            node.CreateCells(grid, values);
            node.Cells[0].Style.Padding = new Padding(node.level * 16, 0, 0, 0);
            if (owner == null)
                grid.Rows.Add(node);
            else
                grid.Rows.Insert((nodes.Count == 0 ? owner : nodes[nodes.Count - 1].LastDescendant).Index + 1, node);
            nodes.Add(node);
            return node;
        }

        public void RemoveAt(int index)
        {
            var node = nodes[index];
            while (node.children.Count > 0)
                node.children.RemoveAt(0);
            grid.Rows.Remove(node);
            nodes.RemoveAt(index);
        }

        public IEnumerator GetEnumerator()
        {
            return nodes.GetEnumerator();
        }
    }

    public class TreeGridColumn : DataGridViewTextBoxColumn
    {
        public Image DefaultNodeImage { get; set; }
    }
}
