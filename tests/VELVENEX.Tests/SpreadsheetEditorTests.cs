/*
 * Opens a workbook made on the fly in the spreadsheet editor window after a fresh editor start. It
 * then saves the workbook as a copy and reads the copy back to compare both cells.
 */
using System.IO;
using System.Windows.Forms;
using VELVENEX.Editor.Excel;
using Xunit;

namespace VELVENEX.Tests
{
    /// <summary>
    /// The spreadsheet editor (065) opens an Excel attachment in its window and saves it, on a first start of the editor.
    /// </summary>
    public class SpreadsheetEditorTests
    {
        [Fact]
        public void OpensAnExcelAttachmentAndSavesItUnderAnotherName()
        {
            TestFiles.StartEditor();
            string folder = TestFiles.NewFolder();
            string attachment = Path.Combine(folder, "dotacje.xlsx");
            var workbook = new Aspose.Cells.Workbook();
            workbook.Worksheets[0].Cells[0, 0].Value = "Kwota dotacji";
            workbook.Worksheets[0].Cells[0, 1].Value = 12500;
            workbook.Save(attachment);

            using (var editor = ExcelController.GetEditor(attachment))
            {
                editor.Show();
                // Pending window messages are handled so the shown editor is ready before it is
                // checked.
                Application.DoEvents();

                Assert.Equal("dotacje.xlsx", editor.Text);
                Assert.False(editor.Modified);
                string copy = Path.Combine(folder, "kopia.xlsx");
                editor.SaveAsFile(copy);
                var saved = new Aspose.Cells.Workbook(copy).Worksheets[0].Cells;
                Assert.Equal("Kwota dotacji", saved[0, 0].StringValue);
                Assert.Equal("12500", saved[0, 1].StringValue);
                // The flag is cleared before the editor is disposed at the end of the using block.
                editor.IsModified = false;
            }
        }
    }
}
