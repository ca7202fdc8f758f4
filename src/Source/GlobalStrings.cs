using System;

namespace VS_Release_Shortcutter
{
    /// <summary>
    /// Strings the program shows or builds names from
    /// </summary>
    static class GlobalStrings
    {
        //Follows the user name in the default menu folder name
        public const String Programs = "'s Programs";

        /// <summary>
        /// Asked before an existing menu folder is emptied; answering No keeps its files.
        /// </summary>
        public const String DeleteQuestion = "Delete the files already in this folder?";

        public const String DeleteError = "Could not delete the existing shortcuts.";

        public const String StartMenuPathError = "Could not find the Start Menu's Programs folder.";
    }
}
