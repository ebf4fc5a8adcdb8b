using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZENLEREX.Client.CR;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZENLEREX.Client.Tests
{
    /// <summary>Opens 计算排列提示设定 as the program does, against a data folder of its own, and works it.</summary>
    public abstract class FormTest
    {
        /// <summary>
        /// Each test gets a fresh temporary folder, so stored lists do not carry over between
        /// tests.
        /// </summary>
        protected string DataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        protected CR_ComputeOrder Form;
        protected GridInput Grid;
        /// <summary>The texts of the message boxes shown, in order.</summary>
        protected List<string> Messages = new List<string>();

        protected FormTest()
        {
            Directory.CreateDirectory(DataPath);
            // Replacing the static service points every form opened afterwards at this folder.
            // This is why the tests in the assembly do not run in parallel.
            StaticVariable.sZENLEREXWebService = new ZENLEREXWebService(DataPath);
        }

        /// <summary>Stores the list with the schema the program ships.</summary>
        protected void Store(params string[] names)
        {
            DataTable table = new DataTable();
            // Reading the shipped file gives the stored list's columns and types. The names are
            // then numbered from 1 in the order given.
            table.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "CR_ComputeOrder.xml"));
            for (int i = 0; i < names.Length; i++)
            {
                // Values go in column order, OrderID then ComputeName; for example, Store("A",
                // "B") stores "1 A" and "2 B".
                table.Rows.Add(i + 1, names[i]);
            }
            table.WriteXml(Path.Combine(DataPath, "CR_ComputeOrder.xml"), XmlWriteMode.WriteSchema);
        }

        /// <summary>The stored list, read back as the form reads it.</summary>
        protected string[] Stored()
        {
            string[] rows = null;
            // Opens a second form, so the read-back goes through the same query the form runs when
            // it loads.
            Open(() => rows = Shown());
            return rows;
        }

        /// <summary>The grid's data rows as "OrderID ComputeName".</summary>
        protected string[] Shown()
        {
            // The new-row template is skipped. Trim turns a row with both cells empty into an
            // empty string.
            return ((DataGridView)Grid).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => (r.Cells["OrderID"].Value + " " + r.Cells["ComputeName"].Value).Trim()).ToArray();
        }

        /// <summary>
        /// Runs the form's message loop, does the steps once it is shown, then closes it. Each dialog
        /// that opens is handed to answer, then closed; message texts go to Messages.
        /// </summary>
        protected void Open(Action steps, Action<Form> answer = null)
        {
            Form = new CR_ComputeOrder();
            Grid = (GridInput)Form.Controls.Find("gridInputAddRow", true)[0];
            // The steps run once the form is shown, inside its message loop, so any dialog they
            // open runs modally on that loop.
            Form.Shown += delegate
            {
                steps();
                Form.Close();
            };
            // A modal dialog blocks the steps, so a timer on the same loop finds the dialog,
            // answers it and closes it every 200 ms.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // Copied first, because closing a dialog changes OpenForms while the loop runs.
                foreach (Form dialog in new ArrayList(Application.OpenForms))
                {
                    if (dialog is CR_ComputeOrder || !dialog.Visible)
                    {
                        continue;
                    }
                    // Message boxes give their text only through the private field msgbox_text.
                    // Dialogs without that field add nothing to Messages.
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        Messages.Add(dialog.Text + ": " + text.GetValue(dialog));
                    }
                    if (answer != null)
                    {
                        answer(dialog);
                    }
                    dialog.Close();
                }
            };
            timer.Start();
            // Returns once the steps have closed the form; only then is the timer disposed.
            Application.Run(Form);
            timer.Dispose();
        }

        /// <summary>Clicks the toolbar button with this text, as the user does.</summary>
        protected void Click(string text)
        {
            ToolBarButton button = Form.toolBarBase.Buttons.Cast<ToolBarButton>().First(b => b.Text == text);
            // ToolBar has no public way to click a button. Invoking OnButtonClick raises
            // ButtonClick just as a real click does.
            typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Form.toolBarBase, new object[] { new ToolBarButtonClickEventArgs(button) });
        }

        /// <summary>Starts a new row at the bottom, as the user does, and types the name into it.</summary>
        protected void AddRow(string name, bool leaveInEdit = false)
        {
            DataGridView grid = Grid;
            // Putting the cursor on the new-row template and typing starts a new row the way a
            // user would.
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["ComputeName"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = name;
            // leaveInEdit keeps the value uncommitted. It serves tests that save or exit with a
            // cell still being edited.
            if (!leaveInEdit)
            {
                grid.EndEdit();
            }
        }
    }

    public class LoadTests : FormTest
    {
        [Fact]
        public void OpeningShowsTheStoredListUnderTheStyleColumns()
        {
            Store("工资", "奖金");
            string[] captions = null;
            string[] rows = null;
            Open(() =>
            {
                captions = ((DataGridView)Grid).Columns.Cast<DataGridViewColumn>().Select(c => c.Name + " " + c.HeaderText).ToArray();
                rows = Shown();
            });
            Assert.Equal(new[] { "OrderID 序号", "ComputeName 计算项目" }, captions);
            Assert.Equal(new[] { "1 工资", "2 奖金" }, rows);
            // No message box means the query succeeded.
            Assert.Empty(Messages);
        }

        [Fact]
        public void ARefusedQueryShowsTheServersMessageAndNoData()
        {
            // Nothing is stored, so the query fails. The message must name the missing file, and
            // the grid stays unbound.
            string[] rows = null;
            Open(() => rows = Shown());
            Assert.Empty(rows);
            Assert.Null(Grid.GridDataSource);
            Assert.Single(Messages);
            Assert.Contains("CR_ComputeOrder.xml", Messages[0]);
            Assert.StartsWith(StaticVariable.MessageBoxTitle + ": ", Messages[0]);
        }
    }

    public class EditTests : FormTest
    {
        [Fact]
        public void RowsAddedToAnEmptyListAreNumberedFromOne()
        {
            // An empty stored list still carries the schema, so the form can bind to it and add
            // rows.
            Store();
            string[] rows = null;
            Open(() =>
            {
                AddRow("A");
                AddRow("B");
                AddRow("C");
                rows = Shown();
            });
            Assert.Equal(new[] { "1 A", "2 B", "3 C" }, rows);
        }

        [Fact]
        public void SaveStoresTheWholeListWithTheValueStillInEdit()
        {
            Store("A", "B");
            Open(() =>
            {
                // "C" is still in the editor when Save is pressed, yet the stored list must
                // include it.
                AddRow("C", leaveInEdit: true);
                Click("保存");
            });
            Assert.Equal(new[] { StaticVariable.MessageBoxTitle + ": 保存完毕！" }, Messages);
            Assert.Equal(new[] { "1 A", "2 B", "3 C" }, Stored());
        }

        [Fact]
        public void ARefusedSaveShowsTheServersMessageAndStoresNothing()
        {
            Store("A");
            Open(() =>
            {
                AddRow("B");
                // An operation the service does not know makes the save fail. The form must show
                // the message and leave the stored list unchanged.
                Form.ServerInsertOperationObjectCode = "CR_ComputeOrder_Replace";
                Click("保存");
            });
            Assert.Contains("CR_ComputeOrder_Replace", Messages.Single());
            Assert.Equal(new[] { "1 A" }, Stored());
        }

        [Fact]
        public void ClearThenSaveEmptiesTheStoredListAndNumbersAgainFromOne()
        {
            Store("A", "B");
            string[] cleared = null;
            string[] added = null;
            Open(() =>
            {
                Click("全清");
                cleared = Shown();
                Click("保存");
                AddRow("C");
                added = Shown();
            });
            // After Clear and Save the stored list is empty, and new rows are numbered from 1
            // again.
            Assert.Empty(cleared);
            Assert.Equal(new[] { "1 C" }, added);
            Assert.Empty(Stored());
        }
    }

    public class PrintTests : FormTest
    {
        /// <summary>
        /// The tests expect these 70 rows to take exactly two pages under the default page
        /// settings.
        /// </summary>
        private string[] Items = Enumerable.Range(1, 70).Select(i => i + " Item" + i).ToArray();

        public PrintTests()
        {
            // Only the names are stored. Store numbers them 1 to 70, which matches the numbers in
            // Items.
            Store(Items.Select(i => i.Split(' ')[1]).ToArray());
        }

        private static Control Find(Control parent, string text)
        {
            // Searches the whole control tree by text with & mnemonics removed; for example, "&OK"
            // matches "OK".
            return parent.Controls.Cast<Control>().Select(c => c.Text.Replace("&", "") == text ? c : Find(c, text)).FirstOrDefault(c => c != null);
        }

        [Fact]
        public void PrintSetupChoosesThePageSettingsThatPreviewUses()
        {
            bool landscape = false;
            Open(() =>
            {
                Click("设置");
                Click("预览");
            }, dialog =>
            {
                // The first dialog is page setup, where Landscape is chosen and confirmed. The
                // preview that follows must show that setting.
                if (dialog is PrintPreviewDialog)
                {
                    landscape = ((PrintPreviewDialog)dialog).Document.DefaultPageSettings.Landscape;
                    return;
                }
                ((RadioButton)Find(dialog, "Landscape")).Checked = true;
                ((Button)Find(dialog, "OK")).PerformClick();
            });
            Assert.True(landscape);
        }

        [Fact]
        public void PreviewRendersThePagesOfTheRows()
        {
            int pages = 0;
            Open(() => Click("预览"), dialog =>
            {
                PrintPreviewControl control = ((PrintPreviewDialog)dialog).PrintPreviewControl;
                // page_infos is the preview control's private list of rendered pages; its length
                // is the page count.
                pages = ((Array)typeof(PrintPreviewControl).GetField("page_infos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control)).Length;
            });
            Assert.Equal(2, pages);
        }

        [Fact]
        public void PrintSendsEveryRowToThePrinterOnAsManyPagesAsTheyNeed()
        {
            // Going back one second allows for rounding in file times when matching the new PDF.
            DateTime start = DateTime.Now.AddSeconds(-1);
            Open(() => Click("打印"));
            // The default printer is expected to write its PDF into the PDF folder under the home
            // folder.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            string pdf = null;
            // Waits up to 60 s (600 × 100 ms) for a file that ends in %%EOF, so a half-written PDF
            // is never read.
            for (int i = 0; i < 600 && pdf == null; i++)
            {
                System.Threading.Thread.Sleep(100);
                pdf = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) >= start && File.ReadAllText(f).TrimEnd().EndsWith("%%EOF")) : null;
            }
            // pdftotext -layout keeps each printed line together and separates pages with form
            // feeds.
            System.Diagnostics.Process text = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            string[] pages = text.StandardOutput.ReadToEnd().Split('\f').Where(p => p.Trim().Length > 0).ToArray();
            string[] lines = pages.SelectMany(p => p.Split('\n')).Select(l => System.Text.RegularExpressions.Regex.Replace(l, @"\s+", " ").Trim()).Where(l => l.Length > 0).ToArray();
            Assert.Equal(2, pages.Length);
            // The caption line repeats on each page and is dropped, leaving every row exactly once
            // and in order.
            Assert.Equal(Items, lines.Where(l => l != "序号 计算项目"));
        }
    }

    public class HelpAndExitTests : FormTest
    {
        [Fact]
        public void HelpShowsTheFormsHelp()
        {
            Store();
            Open(() => Click("帮助"));
            string help = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", "CR_ComputeOrder.txt"));
            Assert.Equal(new[] { StaticVariable.MessageBoxTitle + ": " + help }, Messages);
        }

        [Fact]
        public void ExitClosesTheFormWithoutSaving()
        {
            Store("A");
            bool closed = false;
            Open(() =>
            {
                // Exit must close and dispose the form even with a value in edit. The edited value
                // is not saved.
                AddRow("B", leaveInEdit: true);
                Click("退出");
                closed = Form.IsDisposed;
            });
            Assert.True(closed);
            Assert.Equal(new[] { "1 A" }, Stored());
        }
    }
}
