using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalteNex.Tests
{
    /// <summary>
    /// Each test runs in a folder of its own, where the program's C:\ paths are plain file names,
    /// with the sample data file copied in.
    /// </summary>
    public abstract class TestFiles : IDisposable
    {
        public const string FirstSetting = "0116053021001_06/15/2021";
        public const string SecondSetting = "0116053021002_07/20/2021";
        protected readonly string folder;
        private readonly string savedFolder = Environment.CurrentDirectory;
        protected readonly TextBox output = new TextBox();

        protected TestFiles()
        {
            folder = Path.Combine(Path.GetTempPath(), "raltenex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample.pdr");
            File.Copy(sample, Path.Combine(folder, "sample.pdr"));
        }

        protected string SamplePath
        {
            get { return Path.Combine(folder, "sample.pdr"); }
        }

        /// <summary>The sample data file with each old text replaced by the new text after it.</summary>
        protected string WriteSampleWith(params string[] oldAndNewTexts)
        {
            string path = Path.Combine(folder, "changed.pdr");
            string text = File.ReadAllText(SamplePath);
            for (int i = 0; i < oldAndNewTexts.Length; i += 2)
            {
                text = text.Replace(oldAndNewTexts[i], oldAndNewTexts[i + 1]);
            }
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>A load manager with the versions MainForm gives it.</summary>
        protected DbLoadManager LoadManager()
        {
            DbLoadManager manager = new DbLoadManager(output);
            manager.set_ApplicationVersion("1.0.0.0");
            manager.set_LoaderVersion("PDR_1.0.0.0");
            manager.set_DbVersion("1.0.0");
            manager.set_XsdVersion("1.0.0.0");
            manager.set_CollectorVersion("PDR_0.0.0.0");
            return manager;
        }

        protected static string Read(string path)
        {
            return File.ReadAllText(path);
        }

        protected static ArrayList List(params string[] items)
        {
            return new ArrayList(items);
        }

        public virtual void Dispose()
        {
            Environment.CurrentDirectory = savedFolder;
            output.Dispose();
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }
    }
}
