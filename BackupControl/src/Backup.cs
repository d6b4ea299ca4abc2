/*
 * Keeps a destination folder in step with a source folder, or packs the source into a dated zip,
 * running either job on a BackgroundWorker or, for a backup, on the calling thread. A backup
 * hashes every source file and compares that list with the destination's list. The destination's
 * list comes either from a saved XML status file or from hashing the destination itself. It then
 * copies new and changed files, relocates moved ones, and in status-file mode rewrites that file
 * with the source listing. Progress counters shared by the copy, move and zip steps feed
 * CompletedPercent, and BackupDone is raised when a job reaches its end.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace BackupControl{
    public enum BackupRunningMode { ConfigFile, BackupDir }
    public class Backup{
        public delegate void BackupIsDone();
        /// <summary>
        /// Raised as the last step of doBackup and createZip; when they run through the worker, it
        /// is raised on the worker's thread rather than the caller's.
        /// </summary>
        public event BackupIsDone BackupDone;

        /// <summary>
        /// One worker serves both jobs; CreateZip and DoBackup swap its DoWork handler before each
        /// start, and starting it while a job is still running throws.
        /// </summary>
        private BackgroundWorker bw = new BackgroundWorker();
        private BackupRunningMode backupMode;
        private bool debug = false;

        /// <summary>
        /// Progress counters read by CompletedPercent; start_backup resets both and file_done
        /// advances partial_files.
        /// </summary>
        private int total_files;
        private int partial_files;

        //Folders and Files
        private string destinyFilename;
        private string sourceDirectory;
        private string destinyDirectory;
        /// <summary>
        /// Folder for zip archives, consulted only when no DestinyFilename has been set.
        /// </summary>
        private string backupDirectory;
        /// <summary>
        /// Path of the XML status file; whether it is given at construction decides the running
        /// mode.
        /// </summary>
        private string configFile;

        //Other config
        private int maxZipFiles;





        /**********************************PROPERTIES****************************************/
        public BackupRunningMode BackupMode{
            get { return this.backupMode; }
            set { this.backupMode = value; }
        }


        /// <summary>
        /// The root is also the base directory, and RelativePath drops the leading separator.
        /// For example, "C:\src\a\b.txt" under "C:\src" gives "a\b.txt".
        /// </summary>
        private FileNode[] getFilesList(string sourceDirectory){
            return getFilesList(sourceDirectory, sourceDirectory);
        }
        /// <summary>
        /// Recurses depth first: this folder's files are hashed and listed before those of each
        /// subfolder, and baseDir stays the top folder so every RelativePath is measured from it.
        /// Hashing reads each file in full, so the cost grows with the total data size.
        /// </summary>
        private FileNode[] getFilesList(string sourceDirectory, string baseDir) {
            string[] files = Directory.GetFiles(sourceDirectory);
            string[] dirs = Directory.GetDirectories(sourceDirectory);

            FileNode[] nodes = new FileNode[files.Length];

            for (int i = 0; i < files.Length; i++) {
                nodes[i] = new FileNode(files[i], "", baseDir);
                nodes[i].UpdateHash();
            }

            foreach (string dir in dirs) {
                nodes = FileNode.Join(nodes, getFilesList(dir, baseDir));
            }

            return nodes;
        }
        /// <summary>
        /// A current file is new when no remote entry has both its hash and its relative path, so
        /// an edited file lands here as well as in the changed list; null when there are none.
        /// </summary>
        private FileNode[] getNewFiles(FileNode[] currentFiles, FileNode[] remoteFiles){
            return FileNode.Diff(remoteFiles, currentFiles);
        }
        /// <summary>
        /// Current files whose relative path exists remotely with a different hash, found by
        /// comparing every pair.
        /// </summary>
        private FileNode[] getChangedFiles(FileNode[] currentFiles, FileNode[] remoteFiles) {
            return FileNode.Changed(currentFiles, remoteFiles);
        }
        /// <summary>
        /// Remote entries with no current file of the same hash and relative path; an edited file's
        /// old remote entry lands here too.
        /// </summary>
        private FileNode[] getErasedFiles(FileNode[] currentFiles, FileNode[] remoteFiles){
            return FileNode.Diff(currentFiles, remoteFiles);
        }
        /// <summary>
        /// New entries whose hash equals an erased entry's hash, added once for each such erased
        /// entry. For example, a.txt renamed to b.txt with unchanged content puts b.txt here.
        /// </summary>
        private FileNode[] getMovedFiles(FileNode[] newFilesList, FileNode[] erasedFilesList){
            return FileNode.Intersection(newFilesList, erasedFilesList);
        }

        public bool Debug {
            get{ return debug; }
            set { debug = value; }
        }

        private void printFileNodeList(FileNode[] toPrint, string prefix=""){
            if (!debug) {
                return;
            }
            if (toPrint == null) {
                Console.WriteLine(prefix + " is null");
                return;
            }
            for (int i = 0; i < toPrint.Length;i++){
                Console.WriteLine(prefix+toPrint[i]);
            }
        }


        /// <summary>
        /// Records the source's current listing in configFile without copying anything, so a later
        /// ConfigFile-mode backup copies only what differs from this snapshot.
        /// </summary>
        public void CreateConfigFile(){ 
            FileNode[] fileNodeList = getFilesList(sourceDirectory);
            Status s = new Status(configFile, StatusState.Writing, sourceDirectory);
            for (int i = 0; i < fileNodeList.Length; i++) {
                s.AddNode(fileNodeList[i]);
            }
            s.WriteDown();
        }

        private void createDestDir() {
            if (!Directory.Exists(destinyDirectory)) {
                Directory.CreateDirectory(destinyDirectory);
            }
        }
        /// <summary>
        /// Builds every target folder for the given files before any copy or move runs, creating
        /// the destination root first.
        /// </summary>
        private void createDirs(FileNode[] changedFiles) {
            if (changedFiles == null) {
                return;
            }
            createDestDir();
            for (int i = 0; i < changedFiles.Length; i++) {
                createDir(changedFiles[i].RelativePath);
            }
        }
        /// <summary>
        /// Creates only the parent folder of the destination path; CreateDirectory also builds
        /// missing ancestors and does nothing when the folder exists.
        /// </summary>
        private void createDir(string filename) {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(destinyDirectory, filename)));
        }


        /// <summary>
        /// Each moved entry is looked up in the remote list by hash alone, and the first match is
        /// taken as the old location. An existing file at the new path is deleted first, because
        /// File.Copy without overwrite throws when the target exists. A second new path with the
        /// same hash finds the old file already moved, and is copied from the source.
        /// </summary>
        private void moveFiles(FileNode[] movedFiles, FileNode[] remoteFiles){
            if (movedFiles == null) {
                return;
            }
            for (int i = 0; i < movedFiles.Length; i++) {
                // searched is not null here, because each moved entry shares a hash with an erased
                // entry, and erased entries are taken from remoteFiles.
                FileNode searched = FileNode.Find(remoteFiles, movedFiles[i].Hash);
                string fileOld = Path.Combine(destinyDirectory, searched.RelativePath);
                string fileNew = Path.Combine(destinyDirectory, movedFiles[i].RelativePath);

                if (File.Exists(fileNew)) {
                    File.Delete(fileNew);
                }
                if (File.Exists(fileOld)) {
                    File.Copy(fileOld, fileNew);
                    File.Delete(fileOld);
                } else {
                    File.Copy(Path.Combine(sourceDirectory, movedFiles[i].RelativePath), fileNew);
                }
                // Counts once per moved entry, matching the moved count that doBackup added to the
                // progress total.
                file_done();
            }
        }
        private void copyFiles(FileNode[] newFiles) {
            if (newFiles == null) {
                return;
            }
            for (int i = 0; i < newFiles.Length; i++) {
                // Path.Combine adds the separator where the folder lacks one. For example,
                // "C:\dst" and "a\b.txt" give "C:\dst\a\b.txt".
                string filenameOri = Path.Combine(sourceDirectory, newFiles[i].RelativePath);
                string filenameDest = Path.Combine(destinyDirectory, newFiles[i].RelativePath);
                String ruta = Path.GetDirectoryName(filenameDest);

                // copyFiles makes its own folders, so it does not depend on createDirs having seen
                // the same files.
                Directory.CreateDirectory(ruta);

                // A failed copy is reported through the Raven client and skipped; the loop goes
                // on, and the file still counts toward progress.
                try {
                    File.Copy(filenameOri, filenameDest, true);
                } catch (Exception e) {
                    SharpRaven.RavenClient raven = new SharpRaven.RavenClient("https://SENTRY_PUBLIC_KEY@sentry.io/SENTRY_PROJECT_ID");
                    raven.CaptureException(e);
                }
                file_done();
            }
        }



        //ZIP FUNCTIONS
        private void addToZip(ref ICSharpCode.SharpZipLib.Zip.ZipFile z, string dir){
            string[] files = Directory.GetFiles(dir);
            string[] dirs = Directory.GetDirectories(dir);
            total_files += files.Length + dirs.Length;
            foreach (string file in files){
                z.Add(file);
                file_done();
            }
            foreach (string d in dirs){
                addToZip(ref z, d);
                file_done();
            }
        }

        /*Control Progress Bar*/
        private void start_backup(int total_files){
            // total_files is the number of done steps the job expects; zero keeps CompletedPercent
            // at 0.
            this.total_files = total_files;
            this.partial_files = 0;
        }
        private void file_done(){
            partial_files += 1;
        }

        /// <summary>
        /// Sorts the zips newest first by last write time and deletes all past the first max_files.
        /// For example, seven zips with max_files 5 lose the two oldest; max_files 0 deletes every
        /// zip, including the one just written.
        /// </summary>
        private void removeOldZipFiles(DirectoryInfo dir, int max_files){
            foreach (FileInfo file in dir.GetFiles("*.zip")
                                       .OrderByDescending(x => x.LastWriteTime)
                                       .Skip(max_files)){
                file.Delete();
            }
        }

        public int CompletedPercent{
            // Integer percentage rounded down, e.g. 3 done of 8 gives 300 / 8 = 37; the zero check
            // avoids dividing by zero before a total is set.
            get { return total_files == 0 ? 0 : partial_files * 100 / total_files; }
        }

        /// <summary>
        /// Each call leaves the worker with this job's handler alone, so an earlier job does not
        /// run again.
        /// </summary>
        public void CreateZip(){
            bw.WorkerSupportsCancellation = true;
            bw.DoWork -= createZip;
            bw.DoWork -= doBackup;
            bw.DoWork += createZip;
            bw.RunWorkerAsync();
        }
        public void createZip(object sender, DoWorkEventArgs e){
            // The name is built only when none was set, from backupDirectory, "backup_" and the
            // current time to the minute. It is then stored in destinyFilename, so a later
            // CreateZip on the same object writes to that same name unless DestinyFilename is
            // changed.
            if (destinyFilename == null) {
                if (backupDirectory == null) {
                    throw (new Exception("For creating a zip file, a directory must be configured"));
                }
                destinyFilename = backupDirectory+"\\backup"+DateTime.Now.ToString("_yyyy-MM-dd-HH-mm")+".zip";
            }
            // Makes sure the archive's folder exists and keeps its DirectoryInfo for pruning after
            // the archive is closed.
            DirectoryInfo backupDir = Directory.CreateDirectory(Path.GetDirectoryName(destinyFilename));
            //zip destinyFilename and sourceDirectory
            ICSharpCode.SharpZipLib.Zip.ZipFile z = ICSharpCode.SharpZipLib.Zip.ZipFile.Create(destinyFilename);
            // BeginUpdate and CommitUpdate bracket all additions, so the entries are written into
            // the archive when CommitUpdate runs.
            z.BeginUpdate();

            start_backup(0);
            addToZip(ref z, sourceDirectory);
            z.CommitUpdate();
            z.Close();

            // Pruning runs after Close, so the new archive is on disk and, being newest, counts
            // toward the kept zips.
            removeOldZipFiles(backupDir, maxZipFiles);

            if (BackupDone != null) {
                BackupDone();
            }
        }
        public void CancelBackup(){
            bw.CancelAsync();
        }
        /// <summary>
        /// With async false the backup runs on the calling thread and returns after BackupDone;
        /// doBackup never reads the null sender and arguments.
        /// </summary>
        public void DoBackup(bool async=true){
            if (async) {
                bw.WorkerSupportsCancellation = true;
                bw.DoWork -= createZip;
                bw.DoWork -= doBackup;
                bw.DoWork += doBackup;
                bw.RunWorkerAsync();
            }else {
                doBackup(null, null);
            }
        }
        private void doBackup(object sender, DoWorkEventArgs e) {
            createDestDir();
            // Listings are compared by RelativePath, which lets a source and a destination with
            // different roots match.
            FileNode[] currentFiles = getFilesList(sourceDirectory);

            FileNode[] remoteFiles;
            Status status = null;
            if (backupMode == BackupRunningMode.ConfigFile) {
                Status s = new Status(configFile, StatusState.Reading, sourceDirectory);
                remoteFiles = s.Read();
                // This constructor opens configFile for writing and truncates it. It is created
                // only after the read has finished with the file; the source's files are added to
                // it once the backup is done.
                status = new Status(configFile, StatusState.Writing, sourceDirectory);
            }else{
                // Without a status file the destination itself is listed and hashed, so every file
                // there is read in full on each run.
                remoteFiles = getFilesList(destinyDirectory);
            }
                        
            FileNode[] newFilesList = getNewFiles(currentFiles, remoteFiles);
            FileNode[] erasedFilesList = getErasedFiles(currentFiles, remoteFiles);
            FileNode[] movedFilesList = getMovedFiles(newFilesList, erasedFilesList);
            FileNode[] changedFiles = getChangedFiles(currentFiles, remoteFiles);

            // Folders are made for all new entries, including those about to be handled as moves,
            // before the list is trimmed.
            createDirs(newFilesList);
            // Drops every new entry whose hash matches a moved entry, by hash alone, so moveFiles
            // handles them instead of a copy; null means nothing remains to copy.
            newFilesList = FileNode.Remove(newFilesList, movedFilesList);

            // The total counts the same entries that the copy and move loops mark done, so the
            // percentage reaches 100 when they finish.
            int totalFiles = 0;
            if (newFilesList != null) {
                totalFiles += newFilesList.Length;
            }
            if (movedFilesList != null) {
                totalFiles += movedFilesList.Length;
            }
            if (changedFiles != null) {
                totalFiles += changedFiles.Length;
            }
            start_backup(totalFiles);

            copyFiles(newFilesList);
            copyFiles(changedFiles);
            moveFiles(movedFilesList, remoteFiles);

            // Every current source file is recorded, whether or not its copy succeeded, and
            // WriteDown then closes the file.
            if (backupMode == BackupRunningMode.ConfigFile) {
                for (int i = 0; i < currentFiles.Length; i++) {
                    status.AddNode(currentFiles[i]);
                }
                status.WriteDown();
            }
            if (BackupDone != null) {
                BackupDone();
            }
        }

        /***********************************CONSTRUCTOR***************************************/
        public Backup(string sourceDirectory, string destinyDirectory, string backupDirectory=null, string configFile=null, int maxZipFiles=5){
            if (configFile != null) {
                this.backupMode = BackupRunningMode.ConfigFile;
            } else {
                this.backupMode = BackupRunningMode.BackupDir;
            }

            this.configFile = configFile;

            this.sourceDirectory = sourceDirectory;
            this.destinyDirectory = destinyDirectory;
            this.backupDirectory = backupDirectory;
            this.maxZipFiles = maxZipFiles;
        }

        

        public string DestinyFilename{
            get { return destinyFilename;  }
            set { destinyFilename = value; }
        }
        public string SourceDirectroy{
            get { return sourceDirectory;  }
            set { sourceDirectory = value; }
        }
        public string DestinyDirectory{
            get { return destinyDirectory;  }
            set { destinyDirectory = value; }
        }
        public string BackupDirectory{
            get { return backupDirectory; }
            set { this.backupDirectory = value; }
        }
         public int MaxZipFiles{
            get { return maxZipFiles;  }
            set { maxZipFiles = value; }
        }
        public string ConfigFile{
            get { return configFile; }
            set { configFile = value; }
        }
    }
}
