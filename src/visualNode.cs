using System.Windows.Forms;

namespace Netzplan
{
    /// <summary>
    /// One task of the plan as a box: its name in the caption, its times, slacks and links in
    /// the labels. The box is not scaled, so it fits the 280 by 150 grid of NetzPlanVisual.draw.
    /// </summary>
    public class visualNode : Form
    {
        private System.Windows.Forms.Label dauerLabel;
        private System.Windows.Forms.Label zeitenLabel;
        private System.Windows.Forms.Label pufferLabel;
        private System.Windows.Forms.Label vorgaengerLabel;
        private System.Windows.Forms.Label nachfolgerLabel;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shows one task's values. getParents and getChildren end each name with a space, so a
        /// label reads "Vorgänger: A ".
        /// </summary>
        public visualNode(Node node)
        {
            InitializeComponent();
            this.Text = node.name;
            dauerLabel.Text = "Dauer: " + node.duration;
            zeitenLabel.Text = "FAZ: " + node.fruehStart + "   FEZ: " + node.fruehEnd + "   SAZ: " + node.spaetStart + "   SEZ: " + node.spaetEnd;
            pufferLabel.Text = "GP: " + node.gesamtPuffer + "   FP: " + node.freierPuffer + "   FRP: " + node.freierRPuffer + "   UP: " + node.unabhaengPuffer;
            vorgaengerLabel.Text = "Vorgänger: " + node.getParents();
            nachfolgerLabel.Text = "Nachfolger: " + node.getChildren();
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
        /// Labels sit 17 pixels apart. AutoScaleMode None keeps the 262 by 92 client size off the
        /// system font, so the framed box stays inside one grid cell.
        /// </summary>
        private void InitializeComponent()
        {
            this.dauerLabel = new System.Windows.Forms.Label();
            this.zeitenLabel = new System.Windows.Forms.Label();
            this.pufferLabel = new System.Windows.Forms.Label();
            this.vorgaengerLabel = new System.Windows.Forms.Label();
            this.nachfolgerLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // dauerLabel
            // 
            this.dauerLabel.Location = new System.Drawing.Point(6, 4);
            this.dauerLabel.Name = "dauerLabel";
            this.dauerLabel.Size = new System.Drawing.Size(250, 17);
            // 
            // zeitenLabel
            // 
            this.zeitenLabel.Location = new System.Drawing.Point(6, 21);
            this.zeitenLabel.Name = "zeitenLabel";
            this.zeitenLabel.Size = new System.Drawing.Size(250, 17);
            // 
            // pufferLabel
            // 
            this.pufferLabel.Location = new System.Drawing.Point(6, 38);
            this.pufferLabel.Name = "pufferLabel";
            this.pufferLabel.Size = new System.Drawing.Size(250, 17);
            // 
            // vorgaengerLabel
            // 
            this.vorgaengerLabel.Location = new System.Drawing.Point(6, 55);
            this.vorgaengerLabel.Name = "vorgaengerLabel";
            this.vorgaengerLabel.Size = new System.Drawing.Size(250, 17);
            // 
            // nachfolgerLabel
            // 
            this.nachfolgerLabel.Location = new System.Drawing.Point(6, 72);
            this.nachfolgerLabel.Name = "nachfolgerLabel";
            this.nachfolgerLabel.Size = new System.Drawing.Size(250, 17);
            // 
            // visualNode
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(262, 92);
            this.Controls.Add(this.dauerLabel);
            this.Controls.Add(this.zeitenLabel);
            this.Controls.Add(this.pufferLabel);
            this.Controls.Add(this.vorgaengerLabel);
            this.Controls.Add(this.nachfolgerLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.ControlBox = false;
            this.Name = "visualNode";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
