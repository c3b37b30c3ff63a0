/*
 * Drives a running MainForm through FormDriver. The tests check which buttons are enabled before
 * login, how the Browse list shows picked files, how a column click sorts them and how a click on
 * a selected row checks and unchecks it.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PSTUploadApplication.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void Start_ShowsBothListsWithOnlyLoginAndExitEnabled()
        {
            FormDriver.Run(driver =>
            {
                Assert.True(driver.Get<ListView>("listViewUploadJobs").Visible);
                Assert.True(driver.Get<ListView>("listViewPSTSearch").Visible);
                // Every button of the form. Only the enabled ones are kept, in this order, so the
                // assert also fails if any extra button is enabled.
                string[] buttons = { "btnBrowse", "btnSearchPST", "btnStopSearch", "btnAddUploadJobs", "btnUploadPST", "btnStopPSTUploads", "btnRemoveAllPSTJobs", "btnLogin", "btnLogout", "btnExit" };
                Assert.Equal(new[] { "btnLogin", "btnExit" }, buttons.Where(name => driver.Get<Button>(name).Enabled));
            });
        }

        [Fact]
        public void Browse_ListsPickedFiles_SortsByColumnAndTogglesCheckOnClick()
        {
            string second = FormDriver.TempFile("second.pst", 2000);
            string first = FormDriver.TempFile("first.pst", 3000);
            FormDriver.Run(driver =>
            {
                driver.Press("btnLogin");
                // The files are picked as second, then first. Until a column is clicked, the list
                // keeps the order of the dialog.
                driver.Browse(second, first);
                ListView list = driver.Get<ListView>("listViewPSTSearch");
                Assert.Equal(new[] { "second.pst", "first.pst" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                // 2000 bytes show as "1KB" because the expected size is whole kilobytes rounded
                // down: 2000 / 1024 = 1.95.
                Assert.Equal(new[] { second, "1KB" }, new[] { list.Items[0].SubItems[1].Text, list.Items[0].SubItems[2].Text });

                // A click on the name column sorts by name, so first.pst moves ahead of
                // second.pst.
                driver.Raise("listViewPSTSearch_ColumnClick", list, new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "first.pst", "second.pst" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

                list.Items[1].Selected = true;
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0);
                // A left click on the selected row toggles its check box. The second identical
                // click clears the check again.
                driver.Raise("listViewPSTSearch_Click", list, click);
                Assert.True(list.Items[1].Checked);
                driver.Raise("listViewPSTSearch_Click", list, click);
                Assert.False(list.Items[1].Checked);
            });
        }
    }
}
