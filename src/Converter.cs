/*
 * Reads a text file of entries, turns the text before the first '(' on each line into a quoted
 * word, and lets the user tick words in a filterable checked list. The ticked words are then
 * rendered as a comma-separated string list or as a named Lua table. Start fills allWords, the
 * filter derives shownWords from it, and RefreshItemList redraws the list box from shownWords,
 * taking its ticks from pickedWords. pickedWords is the shared selection: tick events add or
 * remove entries, and Convert reads it in the order the entries were picked. The list panel starts
 * disabled and is enabled only by a load that finds the file, so the filter and select handlers
 * run only after allWords exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AutonautsTextFormater {
    public class Converter : Form {
        /// <summary>
        /// Every entry parsed from the file, quoted, in file order; it is replaced on each Start
        /// click.
        /// </summary>
        private List<string> allWords;

        /// <summary>
        /// The entries the list box shows: either the same list object as allWords or a filtered
        /// copy of it.
        /// </summary>
        private List<string> shownWords;

        /// <summary>
        /// Ticked entries in the order they were ticked; it is created once in the constructor, so
        /// picks survive filter changes and reloads.
        /// </summary>
        private List<string> pickedWords;

        private IContainer components;
        private Button StartButton;
        private TextBox OutputTB;
        private CheckedListBox ItemList;
        private Button ConvertButton;
        private TextBox FilterTB;
        private Label FilterLabel;
        private Button SelectAllButton;
        private Button SelectNoneButton;
        private TextBox FileLocation;
        private Label FileLocationLabel;
        private Panel ListPanel;
        private Button ExplanationButton;
        private GroupBox FormatGroupBox;
        private TextBox ListName;
        private RadioButton LuaListRadioButton;
        private RadioButton RawListRadioButton;

        public Converter() {
            this.InitializeComponent();
            this.pickedWords = new List<string>();
        }

        private void StartButton_Click(object sender, EventArgs e) {
            this.allWords = new List<string>();
            this.shownWords = new List<string>();
            if (File.Exists(this.FileLocation.Text)) {
                this.FileLocationLabel.ForeColor = Color.Black;
                string[] lines = File.ReadAllLines(this.FileLocation.Text);
                // Starting at 2 skips the file's first two lines.
                for (int i = 2; i < lines.Length; i++) {
                    int bracketIndex = 0;
                    string line = lines[i];
                    // bracketIndex ends at the position of the first '(' or at the line length
                    // when the line has none.
                    for (int j = 0; j < line.Length; j++) {
                        if (line[j].Equals('(')) {
                            break;
                        }

                        bracketIndex++;
                    }

                    Console.WriteLine("\t line:" + line);
                    Console.WriteLine("\t index: " + bracketIndex);
                    // A line with nothing before its first '(', such as an empty line or one that
                    // starts with '(', names no entry and is skipped.
                    if (bracketIndex == 0) {
                        continue;
                    }

                    // Remove cuts from the character before '(' onward, so that character goes
                    // too: for "Axe (3)" bracketIndex is 4 and Remove(3) leaves "Axe", which is
                    // stored as "\"Axe\"". A line with no '(' loses its last character.
                    string item = line.Remove(bracketIndex - 1);
                    item = "\"" + item + "\"";
                    Console.WriteLine("\t" + item);
                    this.allWords.Add(item);
                }

                // This shares the list rather than copying it.
                this.shownWords = this.allWords;
                this.ListPanel.Enabled = true;
                this.RefreshItemList();
            }
            else {
                // When the file is missing, both lists stay empty and the refresh below clears the
                // list box.
                this.FileLocationLabel.ForeColor = Color.Red;
            }

            this.RefreshItemList();
        }

        private void Converter_Load(object sender, EventArgs e) {}

        private void FilterTB_TextChanged(object sender, EventArgs e) {
            this.shownWords = new List<string>();
            if (!this.FilterTB.Text.Equals("")) {
                foreach (string word in this.allWords) {
                    // Matching is a case-insensitive substring test on the quoted form, so a
                    // filter of "\"a" matches only entries that start with a.
                    if (word.ToLower().Contains(this.FilterTB.Text.ToLower())) {
                        this.shownWords.Add(word);
                    }
                }
            }
            else {
                this.shownWords = this.allWords;
            }

            this.RefreshItemList();
        }

        private void RefreshItemList() {
            // Setting ticks here raises ItemCheck, and its guard leaves pickedWords unchanged.
            this.ItemList.Items.Clear();
            int index = 0;
            foreach (string shownWord in this.shownWords) {
                this.ItemList.Items.Add(shownWord);
                // Ticks come from pickedWords, not from the list box, so picks made earlier
                // stay ticked after the filter changes.
                if (this.pickedWords.Contains(shownWord)) {
                    this.ItemList.SetItemChecked(index, true);
                }

                index++;
            }
        }

        private void ConvertButton_Click(object sender, EventArgs e) {
            // With nothing picked, the output box is left as it was.
            if (this.pickedWords.Count != 0) {
                if (this.RawListRadioButton.Checked) {
                    this.OutputTB.Text = "";
                    foreach (string pickedWord in this.pickedWords) {
                        // For example, picks "\"Axe\"" then "\"Log\"" give "\"Axe\", \"Log\", "
                        // before the trim below.
                        this.OutputTB.Text = this.OutputTB.Text + pickedWord + ", ";
                    }

                    // This drops the trailing ", " after the last entry. It can only run when
                    // pickedWords has at least one entry, which the Count check above ensures.
                    this.OutputTB.Text = this.OutputTB.Text.Remove(this.OutputTB.Text.Length - 2);
                }
                else if (this.LuaListRadioButton.Checked) {
                    // A list name that is empty or holds a space turns the radio button text red
                    // and leaves the output unchanged.
                    if (this.ListName.Text.Equals("") || this.ListName.Text.Contains(" ")) {
                        this.LuaListRadioButton.ForeColor = Color.Red;
                    }
                    else {
                        this.LuaListRadioButton.ForeColor = Color.Black;
                        this.OutputTB.Text = this.ListName.Text + " = {";
                        foreach (string pickedWord in this.pickedWords) {
                            this.OutputTB.Text = this.OutputTB.Text + pickedWord + ", ";
                        }

                        // Same trim, then the brace is closed: the name items with the picks above
                        // gives items = {"Axe", "Log"}.
                        this.OutputTB.Text = this.OutputTB.Text.Remove(this.OutputTB.Text.Length - 2) + "}";
                    }
                }
            }
        }

        private void SelectAllButton_Click(object sender, EventArgs e) {
            for (int i = 0; i < this.ItemList.Items.Count; i++) {
                // SetItemChecked raises ItemCheck, which already adds the entry, so
                // AddUniqueObjectToList then finds it present and adds nothing. Only entries shown
                // by the current filter are picked.
                this.ItemList.SetItemChecked(i, true);
                this.AddUniqueObjectToList(this.ItemList.Items[i].ToString());
            }
        }

        private void SelectNoneButton_Click(object sender, EventArgs e) {
            // Clearing first also drops picks hidden by the filter; the untick events that follow
            // find nothing left to remove.
            this.pickedWords.Clear();
            for (int i = 0; i < this.ItemList.Items.Count; i++) {
                this.ItemList.SetItemChecked(i, false);
                this.pickedWords.Remove(this.ItemList.Items[i].ToString());
            }
        }

        private void ExplanationButton_Click(object sender, EventArgs e) {
            new ExplanationForm().ShowDialog(this);
        }

        private void ItemList_ItemCheck(object sender, ItemCheckEventArgs e) {
            // Each tick change toggles the entry in pickedWords, unless it is already there
            // or already gone, as it is when the code sets the ticks from pickedWords.
            string word = this.ItemList.Items[e.Index].ToString();
            // ItemCheck fires before the box's state changes, so the new state is read from
            // e.NewValue rather than from the list box.
            if ((e.NewValue == CheckState.Checked) != this.pickedWords.Contains(word)) {
                this.ToggleObjectInList(word);
            }
        }

        private void ToggleObjectInList(string s) {
            if (this.pickedWords.Contains(s)) {
                this.pickedWords.Remove(s);
            }
            else {
                this.pickedWords.Add(s);
            }
        }

        /// <summary>
        /// A second call for the same entry never duplicates it.
        /// </summary>
        private void AddUniqueObjectToList(string s) {
            if (!this.pickedWords.Contains(s)) {
                this.pickedWords.Add(s);
            }
        }

        private void LuaListRadioButton_CheckedChanged(object sender, EventArgs e) {
            if (this.LuaListRadioButton.Checked) {
                // The list name is editable only in Lua mode, and leaving that mode also clears
                // the red error colour set by Convert.
                this.ListName.ReadOnly = false;
            }
            else {
                this.ListName.ReadOnly = true;
                this.LuaListRadioButton.ForeColor = Color.Black;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The list panel starts disabled, and Raw mode starts checked with ListName read-only, the
        /// same state LuaListRadioButton_CheckedChanged sets when Lua mode is off.
        /// </summary>
        private void InitializeComponent() {
            this.StartButton = new Button();
            this.OutputTB = new TextBox();
            this.ItemList = new CheckedListBox();
            this.ConvertButton = new Button();
            this.FilterTB = new TextBox();
            this.FilterLabel = new Label();
            this.SelectAllButton = new Button();
            this.SelectNoneButton = new Button();
            this.FileLocation = new TextBox();
            this.FileLocationLabel = new Label();
            this.ListPanel = new Panel();
            this.FormatGroupBox = new GroupBox();
            this.ListName = new TextBox();
            this.LuaListRadioButton = new RadioButton();
            this.RawListRadioButton = new RadioButton();
            this.ExplanationButton = new Button();
            this.ListPanel.SuspendLayout();
            this.FormatGroupBox.SuspendLayout();
            this.SuspendLayout();
            this.StartButton.Location = new Point(714, 326);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new Size(75, 23);
            this.StartButton.TabIndex = 0;
            this.StartButton.Text = "Start";
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += this.StartButton_Click;
            this.OutputTB.BackColor = SystemColors.Control;
            this.OutputTB.Location = new Point(12, 17);
            this.OutputTB.Multiline = true;
            this.OutputTB.Name = "OutputTB";
            this.OutputTB.ReadOnly = true;
            this.OutputTB.ScrollBars = ScrollBars.Vertical;
            this.OutputTB.Size = new Size(409, 280);
            this.OutputTB.TabIndex = 1;
            this.ItemList.CheckOnClick = true;
            this.ItemList.FormattingEnabled = true;
            this.ItemList.Location = new Point(3, 61);
            this.ItemList.Name = "ItemList";
            this.ItemList.Size = new Size(181, 199);
            this.ItemList.TabIndex = 2;
            this.ItemList.ItemCheck += this.ItemList_ItemCheck;
            this.ConvertButton.Location = new Point(190, 61);
            this.ConvertButton.Name = "ConvertButton";
            this.ConvertButton.Size = new Size(75, 23);
            this.ConvertButton.TabIndex = 3;
            this.ConvertButton.Text = "Convert";
            this.ConvertButton.UseVisualStyleBackColor = true;
            this.ConvertButton.Click += this.ConvertButton_Click;
            this.FilterTB.Location = new Point(174, 6);
            this.FilterTB.Name = "FilterTB";
            this.FilterTB.Size = new Size(100, 20);
            this.FilterTB.TabIndex = 4;
            this.FilterTB.TextChanged += this.FilterTB_TextChanged;
            this.FilterLabel.AutoSize = true;
            this.FilterLabel.Location = new Point(136, 9);
            this.FilterLabel.Name = "FilterLabel";
            this.FilterLabel.Size = new Size(32, 13);
            this.FilterLabel.TabIndex = 5;
            this.FilterLabel.Text = "Filter:";
            this.SelectAllButton.Location = new Point(3, 3);
            this.SelectAllButton.Name = "SelectAllButton";
            this.SelectAllButton.Size = new Size(75, 23);
            this.SelectAllButton.TabIndex = 6;
            this.SelectAllButton.Text = "Select All";
            this.SelectAllButton.UseVisualStyleBackColor = true;
            this.SelectAllButton.Click += this.SelectAllButton_Click;
            this.SelectNoneButton.Location = new Point(3, 32);
            this.SelectNoneButton.Name = "SelectNoneButton";
            this.SelectNoneButton.Size = new Size(75, 23);
            this.SelectNoneButton.TabIndex = 7;
            this.SelectNoneButton.Text = "Select none";
            this.SelectNoneButton.UseVisualStyleBackColor = true;
            this.SelectNoneButton.Click += this.SelectNoneButton_Click;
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
            this.ListPanel.Controls.Add(this.FormatGroupBox);
            this.ListPanel.Controls.Add(this.SelectAllButton);
            this.ListPanel.Controls.Add(this.ItemList);
            this.ListPanel.Controls.Add(this.ConvertButton);
            this.ListPanel.Controls.Add(this.FilterTB);
            this.ListPanel.Controls.Add(this.SelectNoneButton);
            this.ListPanel.Controls.Add(this.FilterLabel);
            this.ListPanel.Enabled = false;
            this.ListPanel.Location = new Point(456, 12);
            this.ListPanel.Name = "ListPanel";
            this.ListPanel.Size = new Size(333, 277);
            this.ListPanel.TabIndex = 11;
            this.FormatGroupBox.Controls.Add(this.ListName);
            this.FormatGroupBox.Controls.Add(this.LuaListRadioButton);
            this.FormatGroupBox.Controls.Add(this.RawListRadioButton);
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
            this.LuaListRadioButton.AutoSize = true;
            this.LuaListRadioButton.Location = new Point(1, 44);
            this.LuaListRadioButton.Name = "LuaListRadioButton";
            this.LuaListRadioButton.Size = new Size(65, 17);
            this.LuaListRadioButton.TabIndex = 1;
            this.LuaListRadioButton.TabStop = true;
            this.LuaListRadioButton.Text = "Lua List:";
            this.LuaListRadioButton.UseVisualStyleBackColor = true;
            this.LuaListRadioButton.CheckedChanged += this.LuaListRadioButton_CheckedChanged;
            this.RawListRadioButton.AutoSize = true;
            this.RawListRadioButton.Checked = true;
            this.RawListRadioButton.Location = new Point(1, 20);
            this.RawListRadioButton.Name = "RawListRadioButton";
            this.RawListRadioButton.Size = new Size(96, 17);
            this.RawListRadioButton.TabIndex = 0;
            this.RawListRadioButton.TabStop = true;
            this.RawListRadioButton.Text = "Raw String List";
            this.RawListRadioButton.UseVisualStyleBackColor = true;
            this.ExplanationButton.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ExplanationButton.ForeColor = SystemColors.HotTrack;
            this.ExplanationButton.Location = new Point(12, 321);
            this.ExplanationButton.Name = "ExplanationButton";
            this.ExplanationButton.Size = new Size(23, 23);
            this.ExplanationButton.TabIndex = 12;
            this.ExplanationButton.Text = "?";
            this.ExplanationButton.UseVisualStyleBackColor = true;
            this.ExplanationButton.Click += this.ExplanationButton_Click;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(801, 450);
            this.Controls.Add(this.ExplanationButton);
            this.Controls.Add(this.ListPanel);
            this.Controls.Add(this.FileLocationLabel);
            this.Controls.Add(this.FileLocation);
            this.Controls.Add(this.OutputTB);
            this.Controls.Add(this.StartButton);
            this.Name = "Converter";
            this.Text = "TextConverter";
            this.Load += this.Converter_Load;
            this.ListPanel.ResumeLayout(false);
            this.ListPanel.PerformLayout();
            this.FormatGroupBox.ResumeLayout(false);
            this.FormatGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
