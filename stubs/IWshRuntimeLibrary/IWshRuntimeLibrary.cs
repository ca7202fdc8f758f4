// Stand-in for IWshRuntimeLibrary, the Windows Script Host object model: a COM library that Mono cannot load.
// It holds only what MainForm.CreateShortcut calls. Save writes a real Shell Link (.lnk) file, per MS-SHLLINK.
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// A shortcut, written to its location by Save
    /// </summary>
    public interface IWshShortcut
    {
        String TargetPath { get; set; }

        String Description { get; set; }

        void Save();
    }

    /// <summary>
    /// The shell, which hands out shortcuts
    /// </summary>
    public class IWshShell_Class
    {
        public object CreateShortcut(String pathLink)
        {
            // Any path is accepted here, while the Windows Script Host rejects one not ending in
            // .lnk or .url.
            return new ShellLink(pathLink);
        }
    }

    class ShellLink : IWshShortcut
    {
        //LinkFlags: HasName, HasRelativePath, IsUnicode
        private const int LinkFlags = 0x04 | 0x08 | 0x80;

        private readonly String _pathLink;

        public ShellLink(String pathLink)
        {
            _pathLink = pathLink;
        }

        public String TargetPath { get; set; }

        public String Description { get; set; }

        public void Save()
        {
            using(BinaryWriter writer = new BinaryWriter(File.Create(_pathLink)))
            {
                //The 76-byte header: its size, the link CLSID, the flags, then attributes, times and the rest all zero
                writer.Write(76);
                writer.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
                writer.Write(LinkFlags);
                writer.Write(new byte[52]);

                //NAME_STRING, then RELATIVE_PATH
                WriteString(writer, Description);
                WriteString(writer, TargetPath);
            }
        }

        private static void WriteString(BinaryWriter writer, String value)
        {
            writer.Write((ushort)value.Length);
            writer.Write(Encoding.Unicode.GetBytes(value));
        }
    }
}
