/*
 * Reads the current user's ring script and name from the RingTone0 key, swaps in one of seven
 * presets when an -r=N argument gives N from 0 to 6, and writes both back. Any other N, or no
 * argument, rewrites the stored values unchanged into SavedScript, Script and SavedName.
 */
using System;
using Microsoft.Win32;

namespace RingMgr {
    class Program {
        static void Main(string[] args) {
            int ring = -1;
            for (int i = 0; i < args.Length; i++) {
                // The last -r= argument wins, and unparsable text such as -r=x gives -1.
                if (args[i].IndexOf("-r=") == 0)
                    ring = int.TryParse(args[i].Substring(3), out int n) ? n : -1;
            }

            // Fallback preset 0, kept when the key or a value read below is missing.
            string curRing = "apw0r";
            string curRingName = "Звонок";

            try {
                // GetValue returns null when the key is absent, so ToString throws and the catch
                // keeps the fallback.
                curRing = Registry.GetValue(@"HKEY_CURRENT_USER\ControlPanel\Sounds\RingTone0", "SavedScript", curRing).ToString();
                curRingName = Registry.GetValue(@"HKEY_CURRENT_USER\ControlPanel\Sounds\RingTone0", "SavedName", curRingName).ToString();
            } catch { }

            switch (ring) {
                case 0: curRing = "apw0r"; curRingName = "Звонок"; break;
                case 1: curRing = "c50apw0c150r"; curRingName = "Нарастающий звонок"; break;
                case 2: curRing = "p"; curRingName = "Один звонок"; break;
                case 3: curRing = "av3w0r"; curRingName = "Вибровызов"; break;
                case 4: curRing = "av0pw0r"; curRingName = "Вибровызов и звонок"; break;
                case 5: curRing = "v3w3apw0r"; curRingName = "Звонок после вибровызова"; break;
                case 6: curRing = "a"; curRingName = "Бесшумный"; break;
            }

            // CreateSubKey opens the key or creates it, so the writes below also work when the key
            // is missing.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"ControlPanel\Sounds\RingTone0");
            rk.SetValue("SavedScript", curRing);
            rk.SetValue("Script", curRing);
            rk.SetValue("SavedName", curRingName);
            rk.Flush();
            rk.Close();
        }
    }
}
