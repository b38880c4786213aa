/*
 * Checks the tray icon and menu a new form sets up, and that Exit ends a running message loop.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SysTraySample.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheIconWithItsMenu()
        {
            var form = new Form();
            var icon = Tray.Icon(form);

            Assert.True(icon.Visible);
            Assert.NotNull(icon.Icon);
            // The middle word of the tooltip and the first two items is left open with .*; only
            // the surrounding text is fixed.
            Assert.Matches("^Refresh .* Application List$", icon.Text);
            var items = icon.ContextMenu.MenuItems.Cast<MenuItem>().ToList();
            Assert.Collection(items,
                item => Assert.Matches("^Refresh .* Applications$", item.Text),
                item => Assert.EndsWith(" Client Options", item.Text),
                item => Assert.Equal("Remove All Apps from Cache", item.Text),
                item => Assert.Equal("-", item.Text),
                item => Assert.Equal("About", item.Text),
                item => Assert.Equal("Exit", item.Text));
            // The refresh item must be the menu's default; the separator is a MenuItem whose text
            // is a single dash.
            Assert.True(items[0].DefaultItem);
        }

        [Fact]
        public void ExitHidesTheIconAndEndsTheMessageLoop()
        {
            var form = new Form();

            // The click runs inside the loop Tray.RunLoop starts, so getting past this line means
            // Exit ended that loop.
            Tray.RunLoop(() => Tray.Item(form, "Exit").PerformClick());

            Assert.False(Tray.Icon(form).Visible);
        }
    }
}
