/*
 * Drives the Converter window through its named controls the way a user would: it writes a type
 * list to a temporary file, presses Start, ticks entries, filters, and presses Convert. Each test
 * then asserts on the list, the tick state or the output box. Every control is looked up by its
 * Name, so renaming a control in Converter breaks these lookups. Each test shows a real window and
 * disposes of it through a using block.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutonautsTextFormater;
using Xunit;

public class ConverterTests {
    /// <summary>
    /// Searches all nested controls and takes the first match; an unknown name throws
    /// IndexOutOfRangeException and a wrong type throws InvalidCastException.
    /// </summary>
    private static T Find<T>(Form form, string name) where T : Control {
        return (T)form.Controls.Find(name, true)[0];
    }

    // Shows the main window and loads a type list from a temporary file, as Start does.
    private static Converter Load(params string[] entries) {
        string path = Path.GetTempFileName();
        // The two header lines put the entries from the third line on, the way the exported file
        // lays them out.
        File.WriteAllLines(path, new[] { "Types", "-----" }.Concat(entries));
        Converter converter = new Converter();
        converter.Show();
        Find<TextBox>(converter, "FileLocation").Text = path;
        Find<Button>(converter, "StartButton").PerformClick();
        // The file is deleted right after the click, so Start must already have read it by then.
        File.Delete(path);
        return converter;
    }

    // Clicks an entry: with CheckOnClick, a click selects it and flips its tick.
    private static void Pick(Converter converter, int index) {
        CheckedListBox list = Find<CheckedListBox>(converter, "ItemList");
        // Selecting before ticking repeats the order of a real click; calling Pick twice on one
        // index removes the tick again.
        list.SelectedIndex = index;
        list.SetItemChecked(index, !list.GetItemChecked(index));
    }

    private static string Convert(Converter converter) {
        Find<Button>(converter, "ConvertButton").PerformClick();
        return Find<TextBox>(converter, "OutputTB").Text;
    }

    private static object[] Ticked(Converter converter) {
        // Only the visible list is read, so a pick hidden by the filter is not returned here even
        // though Convert still outputs it.
        return Find<CheckedListBox>(converter, "ItemList").CheckedItems.Cast<object>().ToArray();
    }

    [Fact]
    public void StartReadsEntriesFromTheThirdLineAndMarksAMissingFile() {
        // A blank line and an entry with no name before its count are dropped, and "Log (12)" is
        // listed as "\"Log\"".
        using (Converter converter = Load("Log (12)", "", "(5)", "Stone Block (7)")) {
            Assert.Equal(new object[] { "\"Log\"", "\"Stone Block\"" }, Find<CheckedListBox>(converter, "ItemList").Items.Cast<object>());
            Assert.True(Find<Panel>(converter, "ListPanel").Enabled);
        }

        using (Converter converter = new Converter()) {
            converter.Show();
            Find<TextBox>(converter, "FileLocation").Text = Path.Combine(Path.GetTempPath(), "no-such-file.txt");
            Find<Button>(converter, "StartButton").PerformClick();
            Assert.Equal(Color.Red, Find<Label>(converter, "FileLocationLabel").ForeColor);
            Assert.False(Find<Panel>(converter, "ListPanel").Enabled);
        }
    }

    [Fact]
    public void FilterIgnoresCaseAndKeepsTicks() {
        using (Converter converter = Load("Log (12)", "Plank (3)", "Stone Block (7)")) {
            TextBox filter = Find<TextBox>(converter, "FilterTB");
            CheckedListBox list = Find<CheckedListBox>(converter, "ItemList");
            // Plank is ticked at index 1. The upper-case filter still keeps it, and clearing the
            // filter brings back all three entries with the tick unchanged.
            Pick(converter, 1);
            filter.Text = "PLANK";
            Assert.Equal(new object[] { "\"Plank\"" }, list.Items.Cast<object>());
            Assert.Equal(new object[] { "\"Plank\"" }, Ticked(converter));
            filter.Text = "";
            Assert.Equal(3, list.Items.Count);
            Assert.Equal(new object[] { "\"Plank\"" }, Ticked(converter));
        }
    }

    [Fact]
    public void SelectAllKeepsHiddenPicksAndSelectNoneClearsAll() {
        using (Converter converter = Load("Log (12)", "Plank (3)", "Stone Block (7)")) {
            Pick(converter, 0);
            // Filter "n" hides the ticked Log and leaves Plank and Stone Block. Select All ticks
            // only those two, yet the output still starts with Log, in pick order.
            Find<TextBox>(converter, "FilterTB").Text = "n";
            Find<Button>(converter, "SelectAllButton").PerformClick();
            Assert.Equal(new object[] { "\"Plank\"", "\"Stone Block\"" }, Ticked(converter));
            Assert.Equal("\"Log\", \"Plank\", \"Stone Block\"", Convert(converter));
            Find<Button>(converter, "SelectNoneButton").PerformClick();
            // Select None is pressed while Log is hidden. Clearing the filter then shows that no
            // tick is left anywhere.
            Find<TextBox>(converter, "FilterTB").Text = "";
            Assert.Empty(Ticked(converter));
        }
    }

    [Fact]
    public void ConvertRawListsPicksInTheOrderPicked() {
        using (Converter converter = Load("Log (12)", "Plank (3)")) {
            Assert.Equal("", Convert(converter));
            // Picking index 1 before index 0 puts Plank before Log, so the output follows pick
            // order, not list order.
            Pick(converter, 1);
            Pick(converter, 0);
            Assert.Equal("\"Plank\", \"Log\"", Convert(converter));
            // Moving the selection, as the arrow keys do, changes no tick and no pick.
            Find<CheckedListBox>(converter, "ItemList").SelectedIndex = 1;
            Assert.Equal("\"Plank\", \"Log\"", Convert(converter));
            // Unticking Plank drops it from the picks, which leaves only Log.
            Pick(converter, 1);
            Assert.Equal("\"Log\"", Convert(converter));
        }
    }

    [Fact]
    public void ConvertLuaNeedsANameWithoutSpaces() {
        using (Converter converter = Load("Log (12)", "Plank (3)")) {
            RadioButton lua = Find<RadioButton>(converter, "LuaListRadioButton");
            TextBox name = Find<TextBox>(converter, "ListName");
            Pick(converter, 1);
            Pick(converter, 0);
            lua.Checked = true;
            name.Text = "items";
            // Lua output wraps the same comma list in braces after "name = ".
            Assert.Equal("items = {\"Plank\", \"Log\"}", Convert(converter));
            name.Text = "my items";
            // The box still holds the earlier result, so the name containing a space produced no
            // new output and only turned the button red.
            Assert.Equal("items = {\"Plank\", \"Log\"}", Convert(converter));
            Assert.Equal(Color.Red, lua.ForeColor);
            name.Text = "";
            Convert(converter);
            Assert.Equal(Color.Red, lua.ForeColor);
            Find<RadioButton>(converter, "RawListRadioButton").Checked = true;
            // Switching back to Raw resets the colour and makes the name box read-only.
            Assert.Equal(Color.Black, lua.ForeColor);
            Assert.True(name.ReadOnly);
        }
    }

    [Fact]
    public void HelpButtonOpensTheExplanationOwnedByTheWindow() {
        using (Converter converter = new Converter())
        using (Timer timer = new Timer()) {
            Form opened = null;
            converter.Show();
            timer.Interval = 100;
            // The click is expected to block while the help window is open. This timer, ticking
            // every 100 ms inside that window's message loop, finds the window and closes it so
            // the click can return.
            timer.Tick += (sender, e) => {
                opened = Application.OpenForms.OfType<ExplanationForm>().FirstOrDefault();
                if (opened != null) {
                    timer.Stop();
                    opened.Close();
                }
            };
            timer.Start();
            Find<Button>(converter, "ExplanationButton").PerformClick();
            Assert.IsType<ExplanationForm>(opened);
            // The help window must be owned by the Converter that opened it.
            Assert.Same(converter, opened.Owner);
        }
    }
}
