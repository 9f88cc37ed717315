/*
 * Builds a fixed-size help window whose single label lists the numbered steps for using the main
 * window.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AutonautsTextFormater {
    /// <summary>
    /// The help dialog that the "?" button on the main window opens.
    /// </summary>
    public class ExplanationForm : Form {
        private Label ExplanationLabel;

        public ExplanationForm() {
            this.InitializeComponent();
        }

        private void InitializeComponent() {
            this.ExplanationLabel = new Label();
            this.SuspendLayout();
            this.ExplanationLabel.Location = new Point(12, 9);
            this.ExplanationLabel.Name = "ExplanationLabel";
            this.ExplanationLabel.Size = new Size(460, 130);
            this.ExplanationLabel.TabIndex = 0;
            this.ExplanationLabel.Text = "1. Put the path of the Types-Objects.txt that the game exports (in its Mods/TypesOutput folder) into File Location and press Start. The label turns red when there is no such file.\n\n"
                + "2. Type in Filter to narrow the list. Tick entries, or use Select All / Select none.\n\n"
                + "3. Choose Raw String List, or Lua List with a table name that has no spaces.\n\n"
                + "4. Press Convert and copy the result from the output box.";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 151);
            this.Controls.Add(this.ExplanationLabel);
            this.Name = "ExplanationForm";
            this.Text = "Explanation";
            this.ResumeLayout(false);
        }
    }
}
