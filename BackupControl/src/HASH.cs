/*
 * Hashes a file's whole content with one shared MD5 instance and returns the 16 bytes as
 * hyphen-separated hex pairs for comparing files.
 */
using System;
using System.Security.Cryptography;
using System.IO;

namespace BackupControl{
    class HASH{

        private static MD5 md5 = MD5.Create();

        public static String Calc(string path){
            using (Stream stream = File.OpenRead(path)) {
                byte[] hash = md5.ComputeHash(stream);
                return BitConverter.ToString(hash);
            }
        }
    }
}
