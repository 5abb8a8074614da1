// Stand-in for VIBlend's vNavPaneItem: a header with an image over a content area shown while the item is expanded.
using System.Drawing;
using System.Windows.Forms;

namespace VIBlend.WinForms.Controls
{
    public class vNavPaneItem : Panel
    {
        private readonly Label header = new Label();
        private readonly Panel itemPanel = new Panel();
        private bool isExpanded;

        public vNavPaneItem()
        {
            header.Dock = DockStyle.Top;
            header.ImageAlign = ContentAlignment.MiddleLeft;
            header.TextAlign = ContentAlignment.MiddleCenter;
            itemPanel.Dock = DockStyle.Fill;
            itemPanel.Visible = false;
            Controls.Add(itemPanel);
            Controls.Add(header);
            AutoSize = true;
        }

        public string HeaderText
        {
            get { return header.Text; }
            set { header.Text = value; }
        }

        public Image Image
        {
            get { return header.Image; }
            set { header.Image = value; }
        }

        /// <summary>The item's content; it shows while the item is expanded.</summary>
        public Panel ItemPanel
        {
            get { return itemPanel; }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                isExpanded = value;
                itemPanel.Visible = value;
            }
        }
    }
}
