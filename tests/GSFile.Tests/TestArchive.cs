/*
 * Test helpers. Each TestArchive builds a three-entry archive with a footnote in a fresh temporary
 * folder and deletes that folder on Dispose. The static helpers reach private fields and methods
 * by reflection, wait for files written by other processes, and close message boxes raised during
 * an action. Parallel test runs are turned off for the assembly because the tests change
 * process-wide state such as the current directory, PATH and the shared settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GSFileLibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GSFile.Tests
{
    /// <summary>
    /// A folder of its own holding an archive with data/sub/x.txt, scripts/capture.script and
    /// readme.txt, built through GSFileProject as the viewer builds a new archive.
    /// </summary>
    public class TestArchive : IDisposable
    {
        /// <summary>
        /// The GUID in "N" form, 32 hex digits without hyphens, gives every instance its own
        /// folder, so Dispose can delete it whole.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "gstest-" + Guid.NewGuid().ToString("N"));
        public readonly string FileName;
        public static readonly string NestedName = Path.Combine("data", "sub", "x.txt");
        public static readonly string ScriptName = Path.Combine("scripts", "capture.script");

        public TestArchive()
        {
            Directory.CreateDirectory(Folder);
            FileName = Path.Combine(Folder, "test.gs");
            GSFileProject project = new GSFileProject();
            GSFileLibrary.GSFile file = project.NewFile();
            file.AddContentFile(0x1120000, "TEXT", NestedName, Local("x.txt", "hello nested"));
            // The second line holds the word the viewer's search test looks for.
            file.AddContentFile(0x1120000, "SCRP", ScriptName, Local("capture.script", "line one\r\nthe needle is here\r\n"));
            file.AddContentFile(0x1120000, "TEXT", "readme.txt", Local("readme.txt", "read me"));
            file.FootNote = "a footnote";
            project.Save(file, FileName);
        }

        /// <summary>
        /// Creates any subfolders the name contains, as bin/xdg-open does, and overwrites an
        /// existing file.
        /// </summary>
        public string Local(string name, string text)
        {
            string path = Path.Combine(Folder, "local", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        public void Dispose()
        {
            // An IOException, such as one from a file still open, leaves the folder behind instead
            // of failing the test; other exceptions still propagate.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// Puts a recording xdg-open first on the PATH; returns the file it writes its arguments to.
        /// </summary>
        public string RecordDesktopOpener()
        {
            string record = Path.Combine(Folder, "opened.txt");
            string opener = Local(Path.Combine("bin", "xdg-open"), "#!/bin/sh\necho \"$@\" >> " + record + "\n");
            // The script must be executable before anything runs it, so chmod is awaited.
            // Prepending with ':' makes it shadow any other xdg-open for this process and the
            // processes it starts.
            System.Diagnostics.Process.Start("chmod", "+x " + opener).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(opener) + ":" + Environment.GetEnvironmentVariable("PATH"));
            return record;
        }

        public static string WaitForText(string fileName)
        {
            // Polls at most 50 times at 100 ms, about 5 seconds. The extra sleep gives the writer
            // time to finish, and a file that never appears makes ReadAllText throw.
            for (int i = 0; i < 50 && !File.Exists(fileName); i++) System.Threading.Thread.Sleep(100);
            System.Threading.Thread.Sleep(100);
            return File.ReadAllText(fileName);
        }

        public static T Field<T>(object owner, string name)
        {
            // GetField returns null for an unknown name, which ends in a NullReferenceException;
            // private fields declared in a base class are not found.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            // The overload is picked by the runtime types of the arguments, so a null argument
            // throws before any call.
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(owner, args);
        }

        /// <summary>
        /// Runs the action while closing every message box it opens; returns their texts.
        /// </summary>
        public static List<string> DismissMessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            // The Windows Forms timer ticks on the UI thread while a modal message box pumps its
            // own loop, so boxes opened inside action are found while action is still blocked in
            // them.
            timer.Tick += delegate
            {
                // OpenForms is copied first because closing a form changes it during enumeration.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    if (form.GetType().FullName.Contains("MessageBox"))
                    {
                        // Each entry is the caption, ": " and the box's text, read from its
                        // private msgbox_text field.
                        texts.Add(form.Text + ": " + Field<string>(form, "msgbox_text"));
                        form.Close();
                    }
            };
            timer.Start();
            // Stopping in finally keeps the timer from closing later boxes even when action
            // throws; in that case no texts are returned.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }
    }
}
