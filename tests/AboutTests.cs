/*
 * Drives the About menu item through the tray helpers and inspects the dialog it opens from inside
 * the answer callback, which closes the dialog so the click can return. The second test raises
 * right-button presses on the form to check that About is disabled only while that dialog is open.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SysTraySample.Tests
{
    public class AboutTests
    {
        [Fact]
        public void AboutOpensTheDialogWithItsTabsIconAndPictureAndDisposesItOnClose()
        {
            var form = new Form();
            string[] tabs = null;
            System.Drawing.Icon icon = null;
            System.Drawing.Image picture = null;

            // The callback gets the open dialog, and its tabs, icon and first-tab picture are
            // copied to locals because the assertions run only after the click returns.
            var shown = Tray.ClickAndAnswer(Tray.Item(form, "About"), dialog =>
            {
                var pages = dialog.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>();
                tabs = pages.Select(page => page.Text).ToArray();
                icon = dialog.Icon;
                picture = pages.First().Controls.OfType<PictureBox>().Single().Image;
                dialog.Close();
            });

            Assert.Equal(new[] { "About", "Release Notes", "How To", "Sys. Req." }, tabs);
            Assert.NotNull(icon);
            Assert.NotNull(picture);
            Assert.True(shown.IsDisposed);
        }

        [Fact]
        public void RightButtonOnTheIconDisablesAboutOnlyWhileTheDialogIsOpen()
        {
            var form = new Form();
            var about = Tray.Item(form, "About");
            // Starts true, so a callback that never runs makes the assertion below fail.
            bool enabledWhileOpen = true;

            Tray.ClickAndAnswer(about, dialog =>
            {
                RightButtonDown(form);
                enabledWhileOpen = about.Enabled;
                dialog.Close();
            });
            RightButtonDown(form);

            Assert.False(enabledWhileOpen);
            Assert.True(about.Enabled);
        }

        static void RightButtonDown(Form form)
        {
            Tray.Raise(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
        }
    }
}
