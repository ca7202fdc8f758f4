/*
 * Checks the form's starting state and when Create is enabled, without showing the form. Each test
 * disposes its own form through using.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace VS_Release_Shortcutter.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartsWithProgramsFolderNameSelectedAndIgnoreChecked()
        {
            using(MainForm form = new MainForm())
            {
                Control name = form.Controls["txtMenuDirName"];

                // The default is the user name followed by GlobalStrings.Programs.
                Assert.Equal(Environment.UserName + "'s Programs", name.Text);
                Assert.Same(name, form.ActiveControl);
                Assert.True(form.Controls["btnCreate"].Enabled);
                Assert.True(((CheckBox)form.Controls["chkIgnore"]).Checked);
            }
        }

        [Fact]
        public void CreateIsEnabledOnlyWhileNameHasText()
        {
            using(MainForm form = new MainForm())
            {
                Control name = form.Controls["txtMenuDirName"];
                Control create = form.Controls["btnCreate"];

                // Spaces alone count as no name.
                name.Text = "   ";
                Assert.False(create.Enabled);

                name.Text = "Tools";
                Assert.True(create.Enabled);
            }
        }
    }
}
