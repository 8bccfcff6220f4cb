/*
 * Loads, opens and saves named lists of directory and file paths stored as text files, with the
 * shared Setting.Inits.saFiles array holding the list's contents. Load, Edit and Save resolve the
 * path the same way: a set sName appends "name.txt" to the folder in sPath, otherwise fMain.Files
 * supplies a path from that folder. The chosen file's name without its extension is then written
 * back to sName.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace S7Z
{
    public static class List
    {
        public class Info
        {
            public string sName = null, sPath = Setting.Paths.sS7Z + @"\Lists\";
            public string[] saFiles = Setting.Inits.saFiles;
        }

        public static bool Load(Info oLI)
        {
            bool bDone = false;
            fMain.Files oFile = new fMain.Files();

            if(oLI.sName != null) oLI.sPath += oLI.sName + ".txt";
            else oLI.sPath = oFile.Load_Other(oLI.sPath);

            if (File.Exists(oLI.sPath))
            {
                FileInfo oFI = new FileInfo(oLI.sPath);
                oLI.sName = oFI.Name.Remove(oFI.Name.LastIndexOf('.'));

                using (StreamReader oSR = File.OpenText(oLI.sPath))
                {
                    int i = 0;
                    string sLine;

                    while ((sLine = oSR.ReadLine()) != null)
                    {
                        // Surrounding quotes are stripped, and any line that is not an existing
                        // directory or file is skipped, including the '#' header lines that Save
                        // writes.
                        string sEntry = sLine.Trim('"');

                        if (Directory.Exists(sEntry) || File.Exists(sEntry))
                        {
                            // Resizing to the running count i truncates the array, so loaded
                            // entries replace what saFiles held; if no line qualifies, the array
                            // is left unchanged.
                            Array.Resize<string>(ref Setting.Inits.saFiles, ++i);
                            Setting.Inits.saFiles[i - 1] = sEntry;
                        }
                    }

                    // Succeeds only when at least one entry was kept.
                    if (i > 0) bDone = true;

                    oSR.Close();
                }
            }

            return bDone;
        }

        public static bool Edit(Info oLI)
        {
            bool bDone = false;
            fMain.Files oFile = new fMain.Files();

            if (oLI.sName != null) oLI.sPath += oLI.sName + ".txt";
            else oLI.sPath = oFile.Load_Other(oLI.sPath);

            if (File.Exists(oLI.sPath))
            {
                FileInfo oFI = new FileInfo(oLI.sPath);
                oLI.sName = oFI.Name.Remove(oFI.Name.LastIndexOf('.'));

                // Returns true once the file has been handed to URL_Exec to open, without waiting
                // for the edit to finish.
                URL_Exec oURI = new URL_Exec(null);
                oURI.Launch(oLI.sPath);

                bDone = true;
            }

            return bDone;
        }

        public static bool Save(Info oLI)
        {
            bool bDone = false;
            fMain.Files oFile = new fMain.Files();

            if (oLI.sName != null) oLI.sPath += oLI.sName + ".txt";
            else oLI.sPath = oFile.Save_Other(oLI.sPath);

            // The file need not exist yet, so only an empty path stops the write.
            if (oLI.sPath.Length > 0)
            {
                FileInfo oFI = new FileInfo(oLI.sPath);
                oLI.sName = oFI.Name.Remove(oFI.Name.LastIndexOf('.'));

                using (StreamWriter oSW = new StreamWriter(oLI.sPath))
                {
                    oSW.WriteLine("### " + Setting.Application.sName + " " + Setting.Application.sVersion + ": List\n");

                    oSW.WriteLine("# Directories and/or files");
                    // A null array produces a file with just the header lines.
                    if (Setting.Inits.saFiles != null) foreach (string sValue in Setting.Inits.saFiles) oSW.WriteLine(sValue);

                    oSW.Close();

                    bDone = true;
                }
            }

            return bDone;
        }
    }
}
