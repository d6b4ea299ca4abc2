/*
 * Holds one file's absolute path, content hash and base folder, and provides static array helpers
 * that Backup uses to compare a source listing with a backup listing. Nodes count as the same file
 * when both hash and relative path match. The helpers build new arrays by repeated Join and return
 * null rather than an empty array when nothing qualifies.
 */
using System;

namespace BackupControl{
    class FileNode{
        String path;
        String hash;
        /// <summary>
        /// Root folder the path is measured from; nodes read from a status file take it from that
        /// file's BaseDir entry.
        /// </summary>
        String basedir;

        /// <summary>
        /// Reads the whole file; nodes built from a status file keep their stored hash instead.
        /// </summary>
        public void UpdateHash(){
            hash = HASH.Calc(path);
        }

        public FileNode(String path, String hash, string basedir){
            this.path = path;
            this.hash = hash;
            this.basedir = basedir;
        }

        public string Hash {
            get { return hash; }
        }

        public string Path {
            get { return path; }
        }

        public string RelativePath {
            // Removes every occurrence of basedir within the path, not only the leading one, and
            // the separators left at its start, so "C:\src" and "C:\src\" give the same "a\b.txt".
            // A null basedir would throw here.
            get { return path.Replace(this.basedir, "").TrimStart('\\', '/'); }
        }

        public override string ToString(){
            return "P:[" + path + "]H:["+hash+"]R:["+RelativePath+"]";
        }

        /// <summary>
        /// Returns a new array each time, copying the non-null side when the other is null.
        /// </summary>
        public static FileNode[] Join(FileNode[] list1, FileNode[] list2){
            if(list1 == null){
                FileNode[] res = new FileNode[list2.Length];
                list2.CopyTo(res, 0);
                return res;
            }

            if(list2 == null){
                FileNode[] res = new FileNode[list1.Length];
                list1.CopyTo(res, 0);
                return res;
            }

            if (list1.Length + list2.Length == 0) {
                return new FileNode[0];
            }

            var result = new FileNode[list1.Length + list2.Length];
            list1.CopyTo(result, 0);
            list2.CopyTo(result, list1.Length);
            return result;
        }

        /// <summary>
        /// Builds a new array one longer on each call, so filling a list through Append costs time
        /// quadratic in its length.
        /// </summary>
        public static FileNode[] Append(FileNode[] list, FileNode value) {
            FileNode[] taux = new FileNode[1];
            taux[0] = value;
            return Join(list, taux);
        }

        /// <summary>
        /// With usePath, a match needs an equal hash and an equal relative path; without it, an
        /// equal hash is enough. A null list contains nothing.
        /// </summary>
        public static Boolean Contains(FileNode[] list, FileNode value, Boolean usePath=true){
            if (list == null) {
                return false;
            }
            for (int i = 0; i < list.Length; i++) {
                string a = value.RelativePath;
                string b = list[i].RelativePath;
                if (value.Hash == list[i].Hash && (a==b)){
                    return true;
                }
                if (!usePath && (value.Hash == list[i].Hash)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For example, current a.txt with hash X against remote a.txt with hash Y yields the
        /// current node; null when either list is null or no such pair exists.
        /// </summary>
        public static FileNode[] Changed(FileNode[] currentFiles, FileNode[] remoteFiles){
            if (currentFiles == null || remoteFiles == null) {
                return null;
            }
            FileNode[] FilesChanged = null;

            for (int i = 0; i < currentFiles.Length; i++){
                for (int j = 0; j < remoteFiles.Length; j++){
                    if ((currentFiles[i].RelativePath == remoteFiles[j].RelativePath) && (currentFiles[i].Hash != remoteFiles[j].Hash)){
                        FilesChanged = Append(FilesChanged, currentFiles[i]);
                    }
                }
            }
            return FilesChanged;
        }

        /// <summary>
        /// Returns the target entries absent from searching by hash and relative path, or null when
        /// all are present or target is null; Backup passes the lists in both orders to get new and
        /// erased files.
        /// </summary>
        public static FileNode[] Diff(FileNode[] searching, FileNode[] target) {
            if (target == null) {
                return null;
            }
            FileNode[] aux = null;
            for (int i = 0; i < target.Length; i++) {
                if (!Contains(searching, target[i])) {
                    aux = Append(aux, target[i]);
                }
            }
            return aux;
        }
        public static FileNode[] Intersection(FileNode[] list1, FileNode[] list2) {
            if(list2 == null || list1 == null){
                return null;
            }
            FileNode[] aux = null;
            for (int i = 0; i < list1.Length; i++){
                for (int j = 0; j < list2.Length; j++) {
                    if (list1[i].Hash == list2[j].Hash) {
                        aux = Append(aux, list1[i]);
                    }
                }
            }
            return aux;
        }

        /*
        * Elimina de la lista los archivos definidos en la lista toRemove si estos tienen el mismo hash
        */
        public static FileNode[] Remove(FileNode[] list, FileNode[] toRemove) {
            if (list == null) {
                return null;
            }
            if (toRemove == null) {
                return list;
            }

            FileNode[] aux = null;
            for (int i = 0; i < list.Length; i++) {
                if (!Contains(toRemove, list[i], false)) {
                    aux = Append(aux, list[i]);
                }
            }
            return aux;
        }

        /// <summary>
        /// First node with an equal hash, or null if none.
        /// </summary>
        public static FileNode Find(FileNode[] list, string hash){
            if(list == null){
                return null;
            }
            for (int i = 0; i < list.Length; i++){
                if(list[i].Hash == hash){
                    return list[i];
                } 
            }
            return null;
        }

    }
}
