/*
 * Exercises the backup engine in two ways. The first is the command-line program, loaded by
 * assembly name and run in-process through its Main, with the argument forms the schedule
 * registers. The second is the Backup class used directly with a saved file list. Each test works
 * in fresh temporary folders and checks the resulting files, zip entries, modification times, the
 * BackupDone count and CompletedPercent. The mirror test runs the same line several times, so each
 * run's outcome depends on the folders the previous run left.
 */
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
        /// <summary>
        /// Each call creates a new empty folder under the temp path, named from a 32-digit hex
        /// GUID, so no two calls return the same folder.
        /// </summary>
        static string NewDir()
        {
            string d = Path.Combine(Path.GetTempPath(), "bk" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>
        /// Creates the parent folders of rel first, so that a nested path such as "sub/b.txt" can
        /// be written into an empty folder.
        /// </summary>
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
            // Main is non-public and static. The arguments go in as one string[] inside the
            // object[] that Invoke takes, and any exception Main throws comes out wrapped in a
            // TargetInvocationException.
            program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        [Fact]
        public void ZipOptionWritesZipOfSourceAndKeepsNewestMaxzip()
        {
            // The schedule's form: the source ends with a separator, the zip folder with "\ZIP\".
            string src = NewDir() + "/", back = NewDir();
            // The archives are expected in back/ZIP, although the argument below names that folder
            // with backslashes.
            string zdst = Path.Combine(back, "ZIP");
            Directory.CreateDirectory(zdst);
            Write(src, "a.txt", "a");
            Write(src, "sub/b.txt", "b");
            // The three old archives are one, two and three days old, so by age they all come
            // after the new one.
            for (int i = 0; i < 3; i++)
            {
                string old = Path.Combine(zdst, "old" + i + ".zip");
                File.WriteAllText(old, "");
                File.SetLastWriteTime(old, DateTime.Now.AddDays(-1 - i));
            }

            // Worked: after the new archive is written, four archives exist. maxzip=2 keeps the
            // new backup and old0, the youngest old one, and deletes old1 and old2.
            RunCli("-zip", "src=" + src, "zdst=" + back + "/\\ZIP\\", "maxzip=2");

            // Sorted by name, "backup_..." comes before "old0.zip", which fixes the index each one
            // lands at.
            string[] zips = Directory.GetFiles(zdst, "*.zip").Select(Path.GetFileName).OrderBy(n => n).ToArray();
            Assert.Equal(2, zips.Length);
            Assert.Equal("old0.zip", zips[1]);
            // The name holds the year, month, day, hour and minute, separated by hyphens.
            Assert.Matches(@"^backup_\d{4}-\d\d-\d\d-\d\d-\d\d\.zip$", zips[0]);
            using (ZipFile z = new ZipFile(Path.Combine(zdst, zips[0])))
            {
                // Two entries for the two files: the subfolder adds no entry of its own.
                Assert.Equal(2, z.Count);
            }
        }

        [Fact]
        public void DirOptionAsScheduledMirrorsOnlyWhatChanged()
        {
            // The schedule's line: the source ends with a separator, the mirror with "\DICOMPS\".
            string src = NewDir() + "/", back = NewDir();
            string mirror = Path.Combine(back, "DICOMPS");
            // This same line is reused for every run below, so each run works on the mirror the
            // previous one left.
            string[] line = { "-dir", "src=" + src, "ddst=" + back + "/\\DICOMPS\\" };
            Write(src, "keep.txt", "keep");
            Write(src, "change.txt", "v1");
            Write(src, "sub/move.txt", "moving");
            RunCli(line);
            Assert.Equal("moving", File.ReadAllText(Path.Combine(mirror, "sub", "move.txt")));

            // Nothing changed: nothing is copied, moved or deleted.
            DateTime keptTime = DateTime.Now.AddDays(-2);
            // Backdating every mirrored file makes any later copy show up as a changed
            // modification time.
            foreach (string f in Directory.GetFiles(mirror, "*", SearchOption.AllDirectories))
                File.SetLastWriteTime(f, keptTime);
            RunCli(line);
            // Still three files, all with the backdated time: the run with nothing changed copied,
            // deleted and moved nothing.
            Assert.Equal(3, Directory.GetFiles(mirror, "*", SearchOption.AllDirectories).Length);
            Assert.All(Directory.GetFiles(mirror, "*", SearchOption.AllDirectories),
                f => Assert.Equal(keptTime, File.GetLastWriteTime(f)));

            Write(src, "change.txt", "v2");
            Write(src, "new/n.txt", "new");
            Directory.CreateDirectory(Path.Combine(src, "moved"));
            // Between runs, one file changes content, one file is new, and one file moves to
            // another folder.
            File.Move(Path.Combine(src, "sub", "move.txt"), Path.Combine(src, "moved", "move.txt"));

            RunCli(line);

            Assert.Equal("v2", File.ReadAllText(Path.Combine(mirror, "change.txt")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(mirror, "new", "n.txt")));
            // The moved file leaves its old place in the mirror and appears at its new one.
            Assert.False(File.Exists(Path.Combine(mirror, "sub", "move.txt")));
            Assert.Equal("moving", File.ReadAllText(Path.Combine(mirror, "moved", "move.txt")));

            // Duplicated into two new paths and the original removed: both arrive.
            File.Copy(Path.Combine(src, "moved", "move.txt"), Path.Combine(src, "dup1.txt"));
            // dup1 is a copy and dup2 is the moved original, so two source paths now hold the
            // content the mirror had under moved/move.txt.
            File.Move(Path.Combine(src, "moved", "move.txt"), Path.Combine(src, "dup2.txt"));
            RunCli(line);
            Assert.Equal("moving", File.ReadAllText(Path.Combine(mirror, "dup1.txt")));
            Assert.Equal("moving", File.ReadAllText(Path.Combine(mirror, "dup2.txt")));
            Assert.False(File.Exists(Path.Combine(mirror, "moved", "move.txt")));
            // keep.txt was never touched across the runs, so it still carries the backdated time.
            Assert.Equal(keptTime, File.GetLastWriteTime(Path.Combine(mirror, "keep.txt")));

            // A destination without a final separator still holds the mirror inside it.
            string plain = Path.Combine(back, "plain");
            RunCli("-dir", "src=" + src, "ddst=" + plain);
            Assert.True(File.Exists(Path.Combine(plain, "keep.txt")));
        }

        [Fact]
        public void ConfigFileModeCopiesWhatDiffersFromSavedList()
        {
            // The list file lives in its own new folder, apart from the source and both
            // destinations.
            string src = NewDir(), dst = NewDir(), zips = NewDir();
            string config = Path.Combine(NewDir(), "list.xml");
            Write(src, "old.txt", "old");
            Write(src, "sub/deep.txt", "deep");
            Backup backup = new Backup(src, dst, zips, config);
            // Given a list file path, the constructor selects ConfigFile mode.
            Assert.Equal(BackupRunningMode.ConfigFile, backup.BackupMode);
            // The saved list records the source's files as they are now; the backup below copies
            // only what differs from it.
            backup.CreateConfigFile();
            Assert.Contains("old.txt", File.ReadAllText(config));

            Write(src, "fresh.txt", "fresh");
            Write(src, "old.txt", "changed");
            int done = 0;
            backup.BackupDone += () => done++;
            // Worked: fresh.txt is missing from the list and old.txt has changed, so both are
            // copied; sub/deep.txt matches its entry and is not copied.
            backup.DoBackup(false);

            // DoBackup(false) has finished, and raised BackupDone once, by the time it returns.
            Assert.Equal(1, done);
            Assert.Equal("fresh", File.ReadAllText(Path.Combine(dst, "fresh.txt")));
            Assert.Equal("changed", File.ReadAllText(Path.Combine(dst, "old.txt")));
            Assert.False(File.Exists(Path.Combine(dst, "sub", "deep.txt")));
            Assert.Equal(100, backup.CompletedPercent);

            // The list saved after the backup is the source's: the next one copies only what changed since.
            File.Delete(Path.Combine(dst, "fresh.txt"));
            Write(src, "later.txt", "later");
            // fresh.txt is in the list saved after the first backup, so deleting it from the
            // destination does not bring it back; only later.txt is new.
            backup.DoBackup(false);
            Assert.True(File.Exists(Path.Combine(dst, "later.txt")));
            Assert.False(File.Exists(Path.Combine(dst, "fresh.txt")));
            Assert.Equal(100, backup.CompletedPercent);

            // A zip of a source with a subfolder counts its progress over the whole tree.
            backup.createZip(null, null);
            // Called directly with null arguments, createZip has finished by the time it returns.
            Assert.Equal(100, backup.CompletedPercent);

            // On the worker, each job runs once: an earlier one does not run again.
            done = 0;
            // CreateZip and the parameterless DoBackup return at once and raise BackupDone later,
            // so each loop polls for up to ten seconds for the count.
            backup.CreateZip();
            for (int i = 0; i < 100 && done < 1; i++) System.Threading.Thread.Sleep(100);
            System.Threading.Thread.Sleep(500);
            backup.DoBackup();
            for (int i = 0; i < 100 && done < 2; i++) System.Threading.Thread.Sleep(100);
            // The extra sleeps leave time for a job to fire a second time; a zip job that ran
            // again would push the count to 3 and fail the final check.
            System.Threading.Thread.Sleep(1000);
            Assert.Equal(2, done);
        }
    }
}
