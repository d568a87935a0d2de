/*
 * Shows every Node of the given dictionary as an embedded visualNode window in a grid. The
 * constructor sets up the form, stores main and the dictionary, then calls draw. draw creates one
 * visualNode per entry, adds it to allVisualNodes and places it. Closing the form sets
 * main.Enabled back to true.
 */
using System.Windows.Forms;

namespace Netzplan
{
    public class NetzPlanVisual : Form
    {
        public NetzPlanMain main;

        public System.Collections.Generic.Dictionary<string, Node> allNodes = new System.Collections.Generic.Dictionary<string, Node> { };
        public System.Collections.Generic.List<visualNode> allVisualNodes = new System.Collections.Generic.List<visualNode> { };

        private System.ComponentModel.IContainer components = null;

        public NetzPlanVisual(System.Collections.Generic.Dictionary<string, Node> allNodes, NetzPlanMain main)
        {
            InitializeComponent();
            this.main = main;
            this.allNodes = allNodes;
            draw();
        }

        public void draw()
        {
            foreach (var x in allNodes)
            {
                visualNode vNode = new visualNode(x.Value);
                // With TopLevel false a form can be hosted as a child control, and Parent then
                // puts it inside this form.
                vNode.TopLevel = false;
                vNode.Parent = this;
                allVisualNodes.Add(vNode);
            }

            int startPointX = 0;
            int startPointY = 0;
            foreach (var y in allVisualNodes)
            {
                y.Location = new System.Drawing.Point(startPointX, startPointY);

                // Cells are 280 wide and 150 high. x runs 0, 280, 560, 840; after 840 the next x,
                // 1120, exceeds 925, so four nodes fit in each row.
                if (startPointX + 280 > 925)
                {
                    startPointX = 0;
                    startPointY = startPointY + 150;
                }
                else
                {
                    startPointX = startPointX + 280;
                }
                y.Show();
            }
        }

        private void NetzPlanVisual_FormClosing(object sender, FormClosingEventArgs e)
        {
            main.Enabled = true;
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1185, 613);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NetzPlanVisual";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NetzPlan";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NetzPlanVisual_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
