using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BackupControl;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests
{
    public class BackupTests
    {
        static string NewDir()
        {
            string d = Path.Combine(Path.GetTempPath(), "bk" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        static void Write(string dir, string rel, string text)
        {
            string p = Path.Combine(dir, rel);
            Directory.CreateDirectory(Path.GetDirectoryName(p));
            File.WriteAllText(p, text);
        }

        // Runs the command as its scheduled task does.
        static void RunCli(params string[] args)
        {
            Type program = Assembly.Load("DICOMPSBackupCli").GetType("DICOMPSBackupCli.Program");
            program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        [Fact]
        public void ZipOptionWritesZipOfSourceAndKeepsNewestMaxzip()
        {
            string src = NewDir(), zdst = NewDir();
            Write(src, "a.txt", "a");
            Write(src, "sub/b.txt", "b");
            for (int i = 0; i < 3; i++)
            {
                string old = Path.Combine(zdst, "old" + i + ".zip");
                File.WriteAllText(old, "");
                File.SetLastWriteTime(old, DateTime.Now.AddDays(-1 - i));
            }

            RunCli("-zip", "src=" + src, "zdst=" + zdst, "maxzip=2");

            string[] zips = Directory.GetFiles(zdst, "*.zip").Select(Path.GetFileName).OrderBy(n => n).ToArray();
            Assert.Equal(2, zips.Length);
            Assert.Equal("old0.zip", zips[1]);
            Assert.Matches(@"^backup_\d{4}-\d\d-\d\d-\d\d-\d\d\.zip$", zips[0]);
            using (ZipFile z = new ZipFile(Path.Combine(zdst, zips[0])))
            {
                Assert.Equal(2, z.Count);
            }
        }

        [Fact]
        public void DirOptionMirrorsNewChangedAndMovedFiles()
        {
            string src = NewDir(), ddst = NewDir();
            Write(src, "keep.txt", "keep");
            Write(src, "change.txt", "v1");
            Write(src, "move.txt", "moving");
            RunCli("-dir", "src=" + src, "ddst=" + ddst);
            Assert.Equal("moving", File.ReadAllText(Path.Combine(ddst, "move.txt")));

            DateTime keptTime = DateTime.Now.AddDays(-2);
            File.SetLastWriteTime(Path.Combine(ddst, "keep.txt"), keptTime);
            Write(src, "change.txt", "v2");
            Write(src, "new/n.txt", "new");
            Directory.CreateDirectory(Path.Combine(src, "moved"));
            File.Move(Path.Combine(src, "move.txt"), Path.Combine(src, "moved", "move.txt"));

            RunCli("-dir", "src=" + src, "ddst=" + ddst);

            Assert.Equal("v2", File.ReadAllText(Path.Combine(ddst, "change.txt")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(ddst, "new", "n.txt")));
            Assert.False(File.Exists(Path.Combine(ddst, "move.txt")));
            Assert.Equal("moving", File.ReadAllText(Path.Combine(ddst, "moved", "move.txt")));
            // An unchanged file is not copied again.
            Assert.Equal(keptTime, File.GetLastWriteTime(Path.Combine(ddst, "keep.txt")));
        }

        [Fact]
        public void ConfigFileModeCopiesWhatDiffersFromSavedList()
        {
            string src = NewDir(), dst = NewDir();
            string config = Path.Combine(NewDir(), "list.xml");
            Write(src, "old.txt", "old");
            Backup backup = new Backup(src, dst, null, config);
            Assert.Equal(BackupRunningMode.ConfigFile, backup.BackupMode);
            backup.CreateConfigFile();
            Assert.Contains("old.txt", File.ReadAllText(config));

            Write(src, "fresh.txt", "fresh");
            int done = 0;
            backup.BackupDone += () => done++;
            backup.DoBackup(false);

            Assert.Equal(1, done);
            Assert.True(File.Exists(Path.Combine(dst, "fresh.txt")));
            Assert.False(File.Exists(Path.Combine(dst, "old.txt")));
            Assert.Equal(100, backup.CompletedPercent);
        }
    }
}
