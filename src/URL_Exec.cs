using System;
using System.Diagnostics;

namespace S7Z {
    /// <summary>
    /// Opens a file or web address with the system's default program; sBase, when given, is put before each target.
    /// </summary>
    public class URL_Exec {
        private string sBase;

        public URL_Exec(string sBase) {
            this.sBase = sBase;
        }

        public void Launch(string sTarget) {
            sTarget = sBase + sTarget;
            // Mono's shell execute does not fall back to xdg-open, so it is run directly on Unix.
            if (Environment.OSVersion.Platform == PlatformID.Unix) {
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + sTarget.Replace('\\', '/') + "\"") { UseShellExecute = false });
            } else {
                Process.Start(sTarget);
            }
        }
    }
}
