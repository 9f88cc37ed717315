using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AutonautsTextFormater {
    /// <summary>
    /// This is the main window. It loads the exported type list, lets the user filter and tick
    /// entries, and builds a raw or Lua list from the picked ones.
    /// </summary>
    public class Converter : Form {
        private System.Collections.Generic.List<string> allWords;

        private System.Collections.Generic.List<string> shownWords;

        private System.Collections.Generic.List<string> FormattedWords;

        private IContainer components;
        private Button button1;
        private TextBox OutputTB;
        private CheckedListBox ITemList;
        private Button button2;
        private TextBox FilterTB;
        private Label label1;
        private Button button3;
        private Button button4;
        private TextBox FileLocation;
        private Label FileLocationLabel;
        private Panel panel1;
        private Button button5;
        private GroupBox FormatGroupBox;
        private TextBox ListName;
        private RadioButton radioButton2;
        private RadioButton radioButton1;

        public Converter() {
            this.InitializeComponent();
            this.FormattedWords = new List<string>();
        }

        private void Button1_Click(object sender, EventArgs e) {
            this.allWords = new List<string>();
            this.shownWords = new List<string>();
            if (File.Exists(this.FileLocation.Text)) {
                this.FileLocationLabel.ForeColor = Color.Black;
                string[] array = File.ReadAllLines(this.FileLocation.Text);
                // The first two lines of the file are skipped; entries are read from the third
                // line on.
                for (int i = 2; i < array.Length; i++) {
                    int num = 0;
                    string text = array[i];
                    string item = text;
                    string text2 = item;
                    for (int j = 0; j < text2.Length; j++) {
                        if (text2[j].Equals('(')) {
                            break;
                        }

                        num++;
                    }

                    Console.WriteLine("\t line:" + text);
                    Console.WriteLine("\t index: " + num);
                    // A line with nothing before its first '(', such as an empty line or one that
                    // starts with '(', names no entry and is skipped.
                    if (num == 0) {
                        continue;
                    }

                    // Everything from the character just before the first '(' onward is cut off,
                    // so "Log (12)" becomes "Log". A line with no '(' loses only its last
                    // character.
                    item = text.Remove(num - 1);
                    // Each entry is stored already wrapped in double quotes, so the list, the
                    // filter and the output all work with quoted strings.
                    item = "\"" + item + "\"";
                    Console.WriteLine("\t" + item);
                    this.allWords.Add(item);
                }

                // Both lists now refer to the same list object, not a copy, until the filter
                // builds a new one.
                this.shownWords = this.allWords;
                this.panel1.Enabled = true;
                this.RefreshItemList();
            }
            else {
                this.FileLocationLabel.ForeColor = Color.Red;
            }

            this.RefreshItemList();
        }

        private void Form1_Load(object sender, EventArgs e) {}

        private void TextBox1_TextChanged(object sender, EventArgs e) {
            this.shownWords = new List<string>();
            if (!this.FilterTB.Text.Equals("")) {
                foreach (string allWord in this.allWords) {
                    // The filter matches without regard to case, and the quotes are part of the
                    // text it searches.
                    if (allWord.ToLower().Contains(this.FilterTB.Text.ToLower())) {
                        this.shownWords.Add(allWord);
                    }
                }
            }
            else {
                this.shownWords = this.allWords;
            }

            this.RefreshItemList();
        }

        private void RefreshItemList() {
            this.ITemList.Items.Clear();
            int num = 0;
            foreach (string shownWord in this.shownWords) {
                this.ITemList.Items.Add(shownWord);
                // Ticks come from FormattedWords, not from the list box, so picks made earlier
                // stay ticked after the filter changes.
                if (this.FormattedWords.Contains(shownWord)) {
                    this.ITemList.SetItemChecked(num, true);
                }

                num++;
            }
        }

        private void Button2_Click(object sender, EventArgs e) {
            if (this.FormattedWords.Count != 0) {
                if (this.radioButton1.Checked) {
                    this.OutputTB.Text = "";
                    foreach (string formattedWord in this.FormattedWords) {
                        this.OutputTB.Text = this.OutputTB.Text + formattedWord + ", ";
                    }

                    // This drops the trailing ", " after the last entry. It can only run when
                    // FormattedWords has at least one entry, which the Count check above ensures.
                    this.OutputTB.Text = this.OutputTB.Text.Remove(this.OutputTB.Text.Length - 2);
                }
                else if (this.radioButton2.Checked) {
                    // A Lua table name must be non-empty and have no spaces. If it breaks this
                    // rule, the radio label turns red and the output is left as it was.
                    if (this.ListName.Text.Equals("") || this.ListName.Text.Contains(" ")) {
                        this.radioButton2.ForeColor = Color.Red;
                    }
                    else {
                        this.radioButton2.ForeColor = Color.Black;
                        this.OutputTB.Text = this.ListName.Text + " = {";
                        foreach (string formattedWord2 in this.FormattedWords) {
                            this.OutputTB.Text = this.OutputTB.Text + formattedWord2 + ", ";
                        }

                        // For example, the name "items" with picks "A" and "B" gives items = {"A",
                        // "B"}.
                        this.OutputTB.Text = this.OutputTB.Text.Remove(this.OutputTB.Text.Length - 2) + "}";
                    }
                }
            }
        }

        private void Button3_Click(object sender, EventArgs e) {
            for (int i = 0; i < this.ITemList.Items.Count; i++) {
                this.ITemList.SetItemChecked(i, true);
                // This only adds entries, so picks that the filter currently hides are kept.
                this.AddUniqueObjectToList(this.ITemList.Items[i].ToString());
            }
        }

        private void Button4_Click(object sender, EventArgs e) {
            this.FormattedWords.Clear();
            for (int i = 0; i < this.ITemList.Items.Count; i++) {
                this.ITemList.SetItemChecked(i, false);
                this.FormattedWords.Remove(this.ITemList.Items[i].ToString());
            }
        }

        private void button5_Click(object sender, EventArgs e) {
            new ExplanationForm().ShowDialog(this);
        }

        private void ITemList_ItemCheck(object sender, ItemCheckEventArgs e) {
            // Each tick change toggles the entry in FormattedWords, unless it is already there
            // or already gone, as it is when the code sets the ticks from FormattedWords.
            string i = this.ITemList.Items[e.Index].ToString();
            if ((e.NewValue == CheckState.Checked) != this.FormattedWords.Contains(i)) {
                this.ToggleObjectInList(i);
            }
        }

        private void ToggleObjectInList(string s) {
            if (this.FormattedWords.Contains(s)) {
                this.FormattedWords.Remove(s);
            }
            else {
                // The output keeps entries in the order they were picked, not the order they
                // appear in the list.
                this.FormattedWords.Add(s);
            }
        }

        private void AddUniqueObjectToList(string s) {
            if (!this.FormattedWords.Contains(s)) {
                this.FormattedWords.Add(s);
            }
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e) {
            if (this.radioButton2.Checked) {
                this.ListName.ReadOnly = false;
            }
            else {
                this.ListName.ReadOnly = true;
                // Leaving Lua mode resets the error colour that the name check may have set.
                this.radioButton2.ForeColor = Color.Black;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.button1 = new Button();
            this.OutputTB = new TextBox();
            this.ITemList = new CheckedListBox();
            this.button2 = new Button();
            this.FilterTB = new TextBox();
            this.label1 = new Label();
            this.button3 = new Button();
            this.button4 = new Button();
            this.FileLocation = new TextBox();
            this.FileLocationLabel = new Label();
            this.panel1 = new Panel();
            this.FormatGroupBox = new GroupBox();
            this.ListName = new TextBox();
            this.radioButton2 = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.button5 = new Button();
            this.panel1.SuspendLayout();
            this.FormatGroupBox.SuspendLayout();
            this.SuspendLayout();
            this.button1.Location = new Point(714, 326);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Start";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += this.Button1_Click;
            this.OutputTB.BackColor = SystemColors.Control;
            this.OutputTB.Location = new Point(12, 17);
            this.OutputTB.Multiline = true;
            this.OutputTB.Name = "OutputTB";
            this.OutputTB.ReadOnly = true;
            this.OutputTB.ScrollBars = ScrollBars.Vertical;
            this.OutputTB.Size = new Size(409, 280);
            this.OutputTB.TabIndex = 1;
            this.ITemList.CheckOnClick = true;
            this.ITemList.FormattingEnabled = true;
            this.ITemList.Location = new Point(3, 61);
            this.ITemList.Name = "ITemList";
            this.ITemList.Size = new Size(181, 199);
            this.ITemList.TabIndex = 2;
            this.ITemList.ItemCheck += this.ITemList_ItemCheck;
            this.button2.Location = new Point(190, 61);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Convert";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += this.Button2_Click;
            this.FilterTB.Location = new Point(174, 6);
            this.FilterTB.Name = "FilterTB";
            this.FilterTB.Size = new Size(100, 20);
            this.FilterTB.TabIndex = 4;
            this.FilterTB.TextChanged += this.TextBox1_TextChanged;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(136, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(32, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Filter:";
            this.button3.Location = new Point(3, 3);
            this.button3.Name = "button3";
            this.button3.Size = new Size(75, 23);
            this.button3.TabIndex = 6;
            this.button3.Text = "Select All";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += this.Button3_Click;
            this.button4.Location = new Point(3, 32);
            this.button4.Name = "button4";
            this.button4.Size = new Size(75, 23);
            this.button4.TabIndex = 7;
            this.button4.Text = "Select none";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += this.Button4_Click;
            this.FileLocation.Location = new Point(539, 328);
            this.FileLocation.Name = "FileLocation";
            this.FileLocation.Size = new Size(169, 20);
            this.FileLocation.TabIndex = 8;
            this.FileLocation.Text = "C:\\Program Files (x86)\\Steam\\steamapps\\common\\Autonauts\\Autonauts_Data\\StreamingAssets\\Mods\\TypesOutput/Types-Objects.txt";
            this.FileLocationLabel.AutoSize = true;
            this.FileLocationLabel.Location = new Point(463, 331);
            this.FileLocationLabel.Name = "FileLocationLabel";
            this.FileLocationLabel.Size = new Size(70, 13);
            this.FileLocationLabel.TabIndex = 10;
            this.FileLocationLabel.Text = "File Location:";
            this.panel1.Controls.Add(this.FormatGroupBox);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.ITemList);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.FilterTB);
            this.panel1.Controls.Add(this.button4);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Enabled = false;
            this.panel1.Location = new Point(456, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(333, 277);
            this.panel1.TabIndex = 11;
            this.FormatGroupBox.Controls.Add(this.ListName);
            this.FormatGroupBox.Controls.Add(this.radioButton2);
            this.FormatGroupBox.Controls.Add(this.radioButton1);
            this.FormatGroupBox.Location = new Point(190, 91);
            this.FormatGroupBox.Name = "FormatGroupBox";
            this.FormatGroupBox.Size = new Size(140, 169);
            this.FormatGroupBox.TabIndex = 8;
            this.FormatGroupBox.TabStop = false;
            this.FormatGroupBox.Text = "Format:";
            this.ListName.Location = new Point(68, 41);
            this.ListName.Name = "ListName";
            this.ListName.ReadOnly = true;
            this.ListName.Size = new Size(71, 20);
            this.ListName.TabIndex = 2;
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(1, 44);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(65, 17);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Lua List:";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += this.radioButton2_CheckedChanged;
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new Point(1, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(96, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Raw String List";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.button5.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.button5.ForeColor = SystemColors.HotTrack;
            this.button5.Location = new Point(12, 321);
            this.button5.Name = "button5";
            this.button5.Size = new Size(23, 23);
            this.button5.TabIndex = 12;
            this.button5.Text = "?";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += this.button5_Click;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(801, 450);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.FileLocationLabel);
            this.Controls.Add(this.FileLocation);
            this.Controls.Add(this.OutputTB);
            this.Controls.Add(this.button1);
            this.Name = "Converter";
            this.Text = "TextConverter";
            this.Load += this.Form1_Load;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.FormatGroupBox.ResumeLayout(false);
            this.FormatGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
