using System;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using IWshRuntimeLibrary;
using System.Diagnostics;

namespace VS_Release_Shortcutter
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set on every Create click; always ends in a directory separator.
        /// </summary>
        private String _menuDirectory;

        public MainForm()
        {
            InitializeComponent();

            txtMenuDirName.Text = Environment.UserName + GlobalStrings.Programs;
            // Focuses the name box so Enter triggers the AcceptButton, btnCreate.
            txtMenuDirName.Select();
        }

        /// <summary>
        /// The 2010 folder wins when both exist; an empty result makes BeginShortcutCreation do
        /// nothing.
        /// </summary>
        private String GetVisualStudioProjectsPath()
        {
            String path2010 = Get2010SearchPath();
            String path2008 = Get2008SearchPath();

            if(Directory.Exists(path2010))
            {
                return path2010;
            }
            else if(Directory.Exists(path2008))
            {
                return path2008;
            }

            return String.Empty;
        }

        private String Get2010SearchPath()
        {
            String path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // The trailing separator only matters for callers that concatenate; Directory.Exists
            // accepts it either way.
            path = Path.Combine(path, "Visual Studio 2010", "Projects") + Path.DirectorySeparatorChar;

            return path;
        }

        private String Get2008SearchPath()
        {
            String path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            path = Path.Combine(path, "Visual Studio 2008", "Projects") + Path.DirectorySeparatorChar;

            return path;
        }

        /// <summary>
        /// This is where we kickoff everything
        /// </summary>
        private void BeginShortcutCreation(String path)
        {
            //No projects folder was found
            if(String.IsNullOrEmpty(path))
            {
                return;
            }

            DirectoryInfo di = new DirectoryInfo(path);

            //Walk our root directory, Projects, recursively searching for release exes
            WalkDirectoryTree(di);
        }

        /// <summary>
        /// Remove all whitespaces and try to remove all non-alphabetical characters
        /// </summary>
        /// <param name="name">Name to make safe</param>
        /// <returns>Safified name</returns>
        private String MakeNameSafe(String name)
        {
            //Trim front/back whitespace
            name = name.Trim();

            //Remove extra whitespaces
            name = Regex.Replace(name, @"\s\s+", " ");


            //Remove all characters that have the chance of ruining our folder
            return Regex.Replace(name, @"[^'a-zA-Z0-9- ]", String.Empty);
        }

        private String GetProgramsStartMenuPath()
        {
            String path = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);

            path = Path.Combine(path, "Programs") + Path.DirectorySeparatorChar;

            return path;
        }

        /// <summary>
        /// Create a shortcut to an application
        /// </summary>
        /// <param name="saveLocation">Target location on disk to save</param>
        /// <param name="targetPath">Path of target application</param>
        /// <param name="description">Description of the shortcut</param>
        public void CreateShortcut(string saveLocation, string targetPath, string description)
        {
            //Create an instance of the shell
            var shell = new IWshShell_Class();
            // The save location needs the .lnk extension to be written as a shortcut.
            var wsh = (IWshShortcut)shell.CreateShortcut(saveLocation);

            wsh.TargetPath = targetPath;
            wsh.Description = description;
            wsh.Save();
        }

        private void WalkDirectoryTree(DirectoryInfo root)
        {
            FileInfo[] files = null;

            //Lets try and get the files
            try
            {
                // A folder whose files can't be listed leaves files null, so it is skipped along
                // with all of its subfolders.
                files = root.GetFiles();
            }
            catch {}

            //Continue only if we have rights to the file
            if(files != null)
            {
                String longName, shortName;

                //Walking down files and creating shortcuts in the menu folder
                foreach(FileInfo fi in files)
                {
                    //Only handle exe's and those that are in the "release" folder
                    if(IsValidReleaseExecutable(fi))
                    {
                        //Create shortcut name
                        longName = Path.GetFileNameWithoutExtension(fi.Name);
                        // Two executables with the same file name in different Release folders map
                        // to the same shortcut path.
                        shortName = _menuDirectory + longName + ".lnk";

                        CreateShortcut(shortName, fi.FullName, String.Empty);
                    }
                }

                DirectoryInfo[] subDirs = root.GetDirectories();

                //Walking down each subdirectory
                foreach (DirectoryInfo di in subDirs)
                {
                    WalkDirectoryTree(di);
                }
            }
        }

        /// <summary>
        /// Filter executables to only those that are in the Release Directory
        /// </summary>
        /// <param name="fi">File to check out</param>
        /// <returns>Whether it is a valid executable or not</returns>
        private bool IsValidReleaseExecutable(FileInfo fi)
        {
            // Lowercased so the name and extension tests ignore case.
            String filename = fi.Name.ToLowerInvariant();
            String dirName = Path.GetDirectoryName(fi.FullName).ToLowerInvariant();

            // Matches "release" anywhere in the lowercased folder path, so an ancestor folder
            // containing it also qualifies.
            bool inReleaseDir = dirName.Contains("release");
            bool isExe = Path.GetExtension(filename) == ".exe";
            // Separators on both sides match only a folder named exactly obj, keeping intermediate
            // build copies out while folders like "objects" still pass.
            bool inObjFolder = dirName.Contains(Path.DirectorySeparatorChar + "obj" + Path.DirectorySeparatorChar);

            bool isHostingProcessExe = filename.Contains(@"vshost");

            // Names from the default Visual Studio project templates; the non-short-circuit |
            // evaluates every test.
            bool ignoreAlwaysAppliedFiles =
                filename.Contains(@"windowsapplication") |
                filename.Contains(@"windowsformsapplication") |
                filename.Contains(@"consoleapplication") |
                filename.Contains(@"silverlightapplication") |
                filename.Contains(@"wpfapplication");

            //Only ignore aliases if this is checked
            if(!chkIgnore.Checked)
            {
                //Lets not ignore those dumb default files ;P
                ignoreAlwaysAppliedFiles = false;
            }

            return inReleaseDir && 
                        isExe == true && 
                                ignoreAlwaysAppliedFiles == false && 
                                            isHostingProcessExe == false && inObjFolder == false;
        }

        private void DeleteExistingShortcuts()
        {
            // On the first run the folder doesn't exist yet and there is nothing to delete.
            if(Directory.Exists(_menuDirectory))
            {
                DirectoryInfo di = new DirectoryInfo(_menuDirectory);

                // Only top-level files are listed; subfolders and their contents stay untouched.
                FileInfo[] files = di.GetFiles();

                //The folder may hold other programs' shortcuts, so only with the user's leave
                if(files.Length > 0 &&
                   MessageBox.Show(GlobalStrings.DeleteQuestion + "\n" + _menuDirectory, 
                                   Application.ProductName, 
                                   MessageBoxButtons.YesNo, 
                                   MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DeleteFiles(files);
                }
            }
        }

        private void DeleteFiles(FileInfo[] fileInfoArray)
        {
            // The first failed delete ends the loop, so later files are kept and one error message
            // is shown.
            try
            {
                foreach(FileInfo fi in fileInfoArray)
                {
                    fi.Delete();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(GlobalStrings.DeleteError + "\n" + ex.Message, 
                                Application.ProductName, 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Hand);
            }
        }

        private void txtMenuDirName_TextChanged(object sender, EventArgs e)
        {
            // A name of only whitespace keeps the button disabled.
            btnCreate.Enabled = (txtMenuDirName.Text.Trim().Length > 0);
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            // Writing the cleaned name back raises TextChanged, which disables the button if
            // cleaning left nothing usable.
            txtMenuDirName.Text = MakeNameSafe(txtMenuDirName.Text);

            //Never work on the Programs folder itself
            if(txtMenuDirName.Text.Length == 0)
            {
                return;
            }

            // Ends in a directory separator so shortcut names can be appended directly, e.g.
            // StartMenu\Programs\ + "MyApps" + "\" gives StartMenu\Programs\MyApps\.
            _menuDirectory = GetProgramsStartMenuPath() + txtMenuDirName.Text + Path.DirectorySeparatorChar;

            //Our destination folder
            if(String.IsNullOrEmpty(_menuDirectory))
            {
                MessageBox.Show(GlobalStrings.StartMenuPathError, 
                                Application.ProductName, 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Hand);
            }

            //Lets delete our existing shortcuts
            DeleteExistingShortcuts();

            // Must run before the walk, since each shortcut is saved into this folder; it does
            // nothing if the folder exists.
            Directory.CreateDirectory(_menuDirectory);

            //Find the Visual Studio Project Folder
            String visualStudioProjectsPath = GetVisualStudioProjectsPath();

            BeginShortcutCreation(visualStudioProjectsPath);

            //Show the new folder
            Process.Start("explorer.exe", "\"" + _menuDirectory + "\"");
        }
    }
}
