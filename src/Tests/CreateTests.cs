/*
 * Drives the form's Create button against a throwaway home folder and checks the shortcut files it
 * writes under Programs in the working directory. The constructor wipes home and makes home/work
 * the current directory, so each test starts empty and relative "Programs" paths resolve there.
 * Create types a menu name and clicks, while a timer answers any question shown on the way.
 * Shortcuts returns a menu folder's file names sorted, so assertions can compare fixed arrays.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

//The tests share HOME and the working directory
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VS_Release_Shortcutter.Tests
{
    /// <summary>
    /// The Create job through the shown form, with HOME from Tests.runsettings and Programs made in a fresh working directory
    /// </summary>
    public class CreateTests : IDisposable
    {
        /// <summary>
        /// Resolves from HOME, which the constructor checks before deleting anything.
        /// </summary>
        private readonly String _home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        private readonly MainForm _form = new MainForm();

        public CreateTests()
        {
            //Never touch a real home folder
            Assert.Equal("/tmp/vsrs-home", _home);

            if(Directory.Exists(_home))
            {
                // Recursive, so the projects and Programs output of an earlier test, both under
                // home, are gone.
                Directory.Delete(_home, true);
            }

            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(_home, "work")).FullName;
            _form.Show();
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        private String MakeFile(String relativePath)
        {
            String path = Path.Combine(_home, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, String.Empty);
            return path;
        }

        private void Create(String name, DialogResult answer = DialogResult.Yes)
        {
            //Answers the question asked before the files already in the folder are deleted
            var timer = new Timer { Interval = 100 };
            // A modal question runs its own message loop during the click, so the timer still
            // ticks and sets the answer on every open form except the test form.
            timer.Tick += (sender, e) => Application.OpenForms.OfType<Form>().Where(f => f != _form).ToList().ForEach(f => f.DialogResult = answer);
            timer.Start();

            _form.Controls["txtMenuDirName"].Text = name;
            ((Button)_form.Controls["btnCreate"]).PerformClick();
            // Disposed once the click returns, so it cannot answer a question in a later Create.
            timer.Dispose();
        }

        private String[] Shortcuts(String name)
        {
            // Relative to the working directory set in the constructor.
            return Directory.GetFiles(Path.Combine("Programs", name)).Select(Path.GetFileName).OrderBy(f => f).ToArray();
        }

        [Fact]
        public void CreateMakesShortcutsOnlyForReleaseExes()
        {
            String app = MakeFile("Visual Studio 2010/Projects/App/App/bin/Release/App.exe");
            MakeFile("Visual Studio 2010/Projects/App/App/bin/Release/App.vshost.exe");
            MakeFile("Visual Studio 2010/Projects/App/App/bin/Release/App.pdb");
            MakeFile("Visual Studio 2010/Projects/App/App/bin/Debug/DebugApp.exe");
            MakeFile("Visual Studio 2010/Projects/App/App/obj/Release/ObjApp.exe");
            MakeFile("Visual Studio 2010/Projects/WindowsFormsApplication1/bin/Release/WindowsFormsApplication1.exe");

            // Expects the folder "My Tools": the outer spaces and the "!!" are dropped and the
            // double space becomes one. Only App.exe gets a link; the vshost, pdb, Debug, obj and
            // WindowsFormsApplication1 files do not.
            Create("  My  Tools!! ");

            Assert.Equal(new[] { "App.lnk" }, Shortcuts("My Tools"));
            // The link holds its target as UTF-16, so decoding it that way exposes the full path.
            Assert.Contains(app, Encoding.Unicode.GetString(File.ReadAllBytes("Programs/My Tools/App.lnk")));

            ((CheckBox)_form.Controls["chkIgnore"]).Checked = false;
            // With the box unchecked the WindowsFormsApplication1 project is included too; the
            // folder already exists, and the default Yes lets its old files be deleted first.
            Create("My Tools");

            Assert.Equal(new[] { "App.lnk", "WindowsFormsApplication1.lnk" }, Shortcuts("My Tools"));
        }

        [Fact]
        public void FilesAlreadyInFolderAreDeletedOnlyWhenUserAgrees()
        {
            MakeFile("Visual Studio 2010/Projects/App/bin/Release/App.exe");
            // Placed under work/Programs so it sits in the menu folder the form writes to.
            MakeFile("work/Programs/Accessories/Notepad.lnk");

            // No keeps Notepad.lnk beside the new link.
            Create("Accessories", DialogResult.No);
            Assert.Equal(new[] { "App.lnk", "Notepad.lnk" }, Shortcuts("Accessories"));

            Create("Accessories");
            Assert.Equal(new[] { "App.lnk" }, Shortcuts("Accessories"));
        }

        [Fact]
        public void NameOfOnlyUnsafeCharactersCreatesNothing()
        {
            Create("***");

            Assert.False(Directory.Exists("Programs"));
        }

        [Fact]
        public void ProjectsAreFoundUnder2008ElseMenuIsLeftEmpty()
        {
            // With no project folder under either year the menu folder is still made, but empty.
            Create("Tools");
            Assert.Empty(Shortcuts("Tools"));

            MakeFile("Visual Studio 2008/Projects/Old/bin/Release/Old.exe");
            Create("Tools");
            Assert.Equal(new[] { "Old.lnk" }, Shortcuts("Tools"));
        }

        [Fact]
        public void CreateShortcutWritesLinkWithTargetAndDescription()
        {
            // The relative link path lands in the working directory.
            _form.CreateShortcut("One.lnk", "/opt/One.exe", "The first");

            String link = Encoding.Unicode.GetString(File.ReadAllBytes("One.lnk"));
            Assert.Contains("/opt/One.exe", link);
            Assert.Contains("The first", link);
        }
    }
}
