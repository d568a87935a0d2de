using System.Linq;
using System.Windows.Forms;

namespace Netzplan
{
    public partial class NetzPlanMain : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button oeffnenButton;
        private System.Windows.Forms.ListBox vorgangListBox;
        private System.Windows.Forms.Button anzeigenButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog;

        public NetzPlanMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the current plan with the one in path, computes its schedule and lists its
        /// tasks. This is what "Öffnen" does once a file is chosen.
        /// </summary>
        public void openPlan(string path)
        {
            allNodes.Clear();
            xmlToDict(path);
            calcFruehStart(allNodes.Values.Where(node => node.parents.Count == 0).Select(node => node.name).ToArray());
            calcSpaetStart(allNodes.Values.First(node => node.children.Count == 0).name);
            calcPuffer();
            vorgangListBox.Items.Clear();
            vorgangListBox.Items.AddRange(allNodes.Values.ToArray());
        }

        private void oeffnenButton_Click(object sender, System.EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                openPlan(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// The main window stays disabled until the plan window closes.
        /// </summary>
        private void anzeigenButton_Click(object sender, System.EventArgs e)
        {
            this.Enabled = false;
            new NetzPlanVisual(allNodes, this).Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.oeffnenButton = new System.Windows.Forms.Button();
            this.vorgangListBox = new System.Windows.Forms.ListBox();
            this.anzeigenButton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // oeffnenButton
            // 
            this.oeffnenButton.Location = new System.Drawing.Point(12, 12);
            this.oeffnenButton.Name = "oeffnenButton";
            this.oeffnenButton.Size = new System.Drawing.Size(120, 23);
            this.oeffnenButton.TabIndex = 0;
            this.oeffnenButton.Text = "Öffnen";
            this.oeffnenButton.UseVisualStyleBackColor = true;
            this.oeffnenButton.Click += new System.EventHandler(this.oeffnenButton_Click);
            // 
            // vorgangListBox
            // 
            this.vorgangListBox.FormattingEnabled = true;
            this.vorgangListBox.Location = new System.Drawing.Point(12, 41);
            this.vorgangListBox.Name = "vorgangListBox";
            this.vorgangListBox.Size = new System.Drawing.Size(460, 264);
            this.vorgangListBox.TabIndex = 1;
            // 
            // anzeigenButton
            // 
            this.anzeigenButton.Location = new System.Drawing.Point(12, 316);
            this.anzeigenButton.Name = "anzeigenButton";
            this.anzeigenButton.Size = new System.Drawing.Size(120, 23);
            this.anzeigenButton.TabIndex = 2;
            this.anzeigenButton.Text = "Netzplan anzeigen";
            this.anzeigenButton.UseVisualStyleBackColor = true;
            this.anzeigenButton.Click += new System.EventHandler(this.anzeigenButton_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "XML-Dateien (*.xml)|*.xml";
            // 
            // NetzPlanMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 351);
            this.Controls.Add(this.oeffnenButton);
            this.Controls.Add(this.vorgangListBox);
            this.Controls.Add(this.anzeigenButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "NetzPlanMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NetzPlan";
            this.ResumeLayout(false);
        }
    }
}
