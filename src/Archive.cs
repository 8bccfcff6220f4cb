/*
 * Turns the active operation and the entry list held in Setting into 7z command lines, runs each
 * as a hidden child process, and gathers everything 7z prints into one output string. Run chooses
 * the commands: create builds a single command for all entries, while extract and test build one
 * command per entry. Execute starts 7z, reads both of its streams, appends them to sOutput, and
 * also logs them when verbose mode is on. Run returns true only if every 7z call exits with code
 * zero.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace S7Z {
    /// <summary>
    /// Runs the active operation over Setting.Inits.saFiles through 7-Zip's command-line program 7z.
    /// </summary>
    public static class Archive {
        public static Boolean Run(out string sOutput) {
            Boolean bDone = true;
            string[] saFiles = Setting.Inits.saFiles;
            sOutput = "";

            if (Setting.Operations.iActive == 1) {
                // One archive named after the first entry holds every entry.
                string sArgs = "a \"" + saFiles[0].TrimEnd('\\', '/') + ".7z\"";
                foreach (string sFile in saFiles) { sArgs += " \"" + sFile + "\""; }
                // The -mx level comes from the active profile: profile 7 maps to iaLevels[7] = 9,
                // giving "-mx9".
                bDone = Execute(sArgs + " -mx" + Setting.Profiles.iaLevels[Setting.Profiles.iActive], ref sOutput);
            } else {
                foreach (string sFile in saFiles) {
                    if (Setting.Operations.iActive == 2) {
                        // With bBeneath, "/d/notes.txt.7z" is extracted into "/d/notes.txt";
                        // without it, into "/d". The -y switch answers 7z's prompts with yes.
                        string sFolder = Path.GetDirectoryName(Path.GetFullPath(sFile));
                        if (Setting.Inits.bBeneath) { sFolder = Path.Combine(sFolder, Path.GetFileNameWithoutExtension(sFile)); }
                        // &= keeps the loop going after a failure, but any single failure leaves
                        // the result false.
                        bDone &= Execute("x \"" + sFile + "\" -o\"" + sFolder + "\" -y", ref sOutput);
                    } else {
                        bDone &= Execute("t \"" + sFile + "\"", ref sOutput);
                    }
                }
            }

            return bDone;
        }

        private static Boolean Execute(string sArgs, ref string sOutput) {
            ProcessStartInfo oPSI = new ProcessStartInfo("7z", sArgs) { UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true, RedirectStandardError = true };

            using (Process oProcess = Process.Start(oPSI)) {
                // Stderr is read asynchronously while stdout is read to its end, so neither pipe
                // can fill up and stall 7z.
                Task<string> tError = oProcess.StandardError.ReadToEndAsync();
                string sText = oProcess.StandardOutput.ReadToEnd() + tError.Result;
                oProcess.WaitForExit();
                sOutput += "7z " + sArgs + "\n" + sText + "\n";

                if (Setting.Inits.bVerbose) {
                    Message.CLI.Information("7z " + sArgs);
                    Message.CLI.Information(sText);
                }

                return oProcess.ExitCode == 0;
            }
        }
    }
}
