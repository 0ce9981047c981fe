// Stand-in for the Windows Script Host object model, which needs COM: WshShell creates a
// shortcut object whose Save writes a small text file at the shortcut's path, naming its target
// and arguments.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new Shortcut(pathLink);
        }

        private class Shortcut : IWshShortcut
        {
            private readonly string path;

            public Shortcut(string path)
            {
                this.path = path;
            }

            public string TargetPath { get; set; } = "";
            public string Arguments { get; set; } = "";

            public void Save()
            {
                File.WriteAllText(path, "[Shortcut]\nTargetPath=" + TargetPath + "\nArguments=" + Arguments + "\n");
            }
        }
    }
}
