/*
 * Shows the program's name and version either in the log or in a message box. Also checks for
 * updates: it fetches version.txt from the configured address, compares that version with the
 * built-in one, and offers to open the download page when the fetched version is newer.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace S7Z {
    public static class Help {
        public static class About {
            // bCLI writes to the log, otherwise a box is shown.
            public static void S7Z(Boolean bCLI) {
                string sAbout = Setting.Application.sName + " " + Setting.Application.sVersion + ": a front end for 7-Zip's 7z";
                if (bCLI) { Message.CLI.Information(sAbout); } else { Message.GUI.Information(sAbout); }
            }
        }

        public static class Update {
            // True when <sAddress>version.txt names a newer version than this one; false when it can't be read.
            public static Boolean Newer(string sAddress) {
                try {
                    using (WebClient oWC = new WebClient()) {
                        // The text is trimmed and parsed as a Version, so "9.9\n" beats "1.0" and
                        // an equal version returns false. A missing file or unparsable text
                        // throws, which the catch turns into false.
                        return new Version(oWC.DownloadString(sAddress + "version.txt").Trim()) > new Version(Setting.Application.sVersion);
                    }
                } catch (Exception oE) {
                    if (Setting.Inits.bVerbose) { Message.CLI.Information("Update check: " + oE.Message); }
                    return false;
                }
            }

            public static void Check() {
                if (Newer(Setting.Application.sUpdate) && Message.GUI.Question("A newer version is available. Open the download page?") == DialogResult.Yes) {
                    // The update address itself is opened, since the launcher is given no base.
                    new URL_Exec(null).Launch(Setting.Application.sUpdate);
                }
            }
        }
    }
}
