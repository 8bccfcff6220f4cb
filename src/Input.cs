/*
 * Turns the command-line arguments into shared static settings and can show a usage message box.
 * Inspect reads the first argument as a set of single-letter flags, each found by a case-sensitive
 * substring check, so order and repeats don't matter. It reads any later arguments as file paths
 * or a list name. It writes the profile, operation and option choices into Setting, and its result
 * tells the caller whether to go on.
 */
using System;

namespace S7Z {
    public static class Input {
        public static void Usage() {
            string sUsage = "\nUsage: " + Setting.Application.sFileName + " [commands] [files]\n";
            sUsage += "\ncommands\n\n";
            sUsage += "\tc: Create archive\n";
            sUsage += "\te: Extract archive\n";
            sUsage += "\tt: Test archive\n\n";
            sUsage += "Create using:\n";
            sUsage += "\td: 'Default' profile\n";
            sUsage += "\tf: 'Flash' profile\n";
            sUsage += "\tl: 'Local' profile\n";
            sUsage += "\tr: 'Remote' profile\n";
            sUsage += "\ts: 'Storage' profile\n";
            sUsage += "\tL: List file\n\n";
            sUsage += "Extract:\n";
            sUsage += "\tb: Beneath\n\n";
            sUsage += "\ti: Invisible\n";
            sUsage += "\tp: Prevent auto update checking\n";
            sUsage += "\tv: Verbose\n";
            sUsage += "\th: Help\n";
            Message.GUI.Information(sUsage);
        }

        public static class Arguments {
            public static Boolean Inspect(string[] saArgs) {
                // This stays true unless help was shown or a list failed to load; later flags are
                // still applied either way.
                Boolean bContinue = true;
                Setting.Inits.iNumArgs = saArgs.Length;
                if (Setting.Inits.iNumArgs >= 1) {
                    if (saArgs[0].Contains("p")) {
                        Setting.Inits.bAutoCheck = false;
                    }
                    if (saArgs[0].Contains("h")) {
                        Help.About.S7Z(false);
                        Input.Usage();

                        bContinue = false;
                    }
                    // The first match wins, so "fl" picks profile 3; with no profile letter,
                    // profile 2 is used.
                    if (saArgs[0].Contains("f")) { Setting.Profiles.iActive = 3; } else if (saArgs[0].Contains("l")) { Setting.Profiles.iActive = 4; } else if (saArgs[0].Contains("r")) { Setting.Profiles.iActive = 5; } else if (saArgs[0].Contains("s")) { Setting.Profiles.iActive = 7; } else { Setting.Profiles.iActive = 2; }
                    // These lines go to the day's log file through Message.CLI, not to the screen.
                    if (saArgs[0].Contains("v")) {
                        Setting.Inits.bVerbose = true;

                        Help.About.S7Z(true);
                        Message.CLI.Information("OS = " + Setting.Inits.sOS);
                        Message.CLI.Information("$HOME = " + Setting.Paths.sUser);
                        Message.CLI.Information("");
                    }
                    // With only the flag argument present, the only flags applied are p, h, v and
                    // the profile letter.
                    if (Setting.Inits.iNumArgs >= 2) {
                        // Uppercase L takes just the second argument as a list name and ignores
                        // any later ones; saFiles is not filled here.
                        if (saArgs[0].Contains("L")) {
                            List.Info ltList = new List.Info();
                            ltList.sName = saArgs[1].Trim('"');

                            if (!List.Load(ltList)) {
                                bContinue = false;
                                Message.GUI.Error("Can't load the '" + ltList.sName + "' list.");
                            }
                        } else {
                            // For args c "a b.txt" x, saFiles becomes a b.txt and x; Trim removes
                            // quotes only at either end.
                            Setting.Inits.saFiles = new string[Setting.Inits.iNumArgs - 1];
                            for (int i = 1; i < Setting.Inits.iNumArgs; i++) { Setting.Inits.saFiles[i - 1] = saArgs[i].Trim('"'); }
                        }

                        // The checks run in the order c, e, t, so "ce" creates.
                        if (saArgs[0].Contains("c")) {
                            Setting.Operations.iActive = 1;

                            // Create auto-exits on any profile letter, while extract and test do
                            // so only on d.
                            if (saArgs[0].Contains("d") || saArgs[0].Contains("f") || saArgs[0].Contains("l") || saArgs[0].Contains("r") || saArgs[0].Contains("s")) {
                                Setting.Inits.bAutoExit = true;
                            }
                        } else if (saArgs[0].Contains("e")) {
                            Setting.Operations.iActive = 2;

                            if (saArgs[0].Contains("b")) {
                                Setting.Inits.bBeneath = true;
                            }
                            if (saArgs[0].Contains("d")) {
                                Setting.Inits.bAutoExit = true;
                            }
                        } else if (saArgs[0].Contains("t")) {
                            Setting.Operations.iActive = 3;

                            if (saArgs[0].Contains("d")) {
                                Setting.Inits.bAutoExit = true;
                            }
                        }
                        // The i flag is only read when files or a list name follow.
                        if (saArgs[0].Contains("i")) { Setting.Inits.bHide = true; }
                    }
                } else {
                    // With no arguments, the same default profile as the fallback above is used.
                    Setting.Profiles.iActive = 2;
                }

                return bContinue;
            }
        }
    }
}
