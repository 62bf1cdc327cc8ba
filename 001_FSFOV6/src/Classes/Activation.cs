/*
 * Tracks which aircraft keys are licensed on this machine, activates a key by checking and
 * incrementing a serial's count in a MySQL table named after that key, and persists the result to
 * a byte-XORed data.bin in the user data folder. Fifteen static flag and data-string pairs hold
 * the state that every method shares. LoadFromFile fills them from data.bin, but only when the
 * machine name stored in the file matches this machine. ActivateAsync reloads them, updates the
 * database, sets one pair, creates that key's profile file if it is missing and writes everything
 * back through SaveToFile. The status, report and profile-list methods read those pairs, and the
 * two dispatchers forward a key to the matching Aircraft class; acftTable must be set before
 * GetActivationStatus or ActivateAsync gives a meaningful answer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;

using FSFO_V6.Aircraft;

using MySql.Data.MySqlClient;

namespace FSFO_V6.Classes
{
    /// <summary>
    /// Every member is static, so the flags and data strings below are process-wide and shared by
    /// all callers, including the async ActivateAsync.
    /// </summary>
    class Activation
    {
        /// <summary>
        /// There is one flag per activatable key. Each starts false and becomes true only when
        /// LoadFromFile reads a True entry or ActivateAsync succeeds for that key.
        /// CurrentActiveAcftProfiles, GetActivationStatus and the early exit in ActivateAsync all
        /// read these flags.
        /// </summary>
        public static bool isFenA320Active { get; set; }
        public static bool isFbwA320Active { get; set; }
        public static bool isFbwA380Active { get; set; }
        public static bool isPmdg737Active { get; set; }
        public static bool isPmdg777Active { get; set; }
        public static bool isIfly737Active { get; set; }
        public static bool isMsfs787Active { get; set; }
        public static bool isAeroCrjActive { get; set; }
        public static bool isIniA350Active { get; set; }
        public static bool isFssErjActive { get; set; }
        public static bool isMsfsAtrActive { get; set; }
        public static bool isJF146Active { get; set; }
        public static bool isIniA310Active { get; set; }
        public static bool isIniA300Active { get; set; }
        public static bool isIniA330Active { get; set; }

        /// <summary>
        /// Holds the key currently being checked or activated, such as "PMDG737". It selects the
        /// branch in GetActivationStatus and ActivateAsync, and ActivateAsync interpolates it as
        /// the database table name. An empty or whitespace value makes ActivateAsync fail
        /// validation and return false.
        /// </summary>
        public static string acftTable { get; set; } = string.Empty;
        /// <summary>
        /// Set only by LoadFromFile, after the name stored in data.bin matches
        /// Environment.MachineName. SaveToFile writes the live machine name rather than this value.
        /// </summary>
        public static string machineId { get; set; } = string.Empty;
        /// <summary>
        /// Once a key is activated, its data string holds "SERIAL=EMAIL=TIMESTAMP=COUNT", built in
        /// ActivateAsync or rebuilt in LoadFromFile. Empty means no record, and ShowDataFromFile
        /// leaves out any value that splits into fewer than four parts.
        /// </summary>
        public static string fenA320Data { get; set; } = string.Empty;
        public static string fbwA320Data { get; set; } = string.Empty;
        public static string fbwA380Data { get; set; } = string.Empty;
        public static string pmdg737Data { get; set; } = string.Empty;
        public static string pmdg777Data { get; set; } = string.Empty;
        public static string ifly737Data { get; set; } = string.Empty;
        public static string msfs787Data { get; set; } = string.Empty;
        public static string aeroCRJData { get; set; } = string.Empty;
        public static string iniA350Data { get; set; } = string.Empty;
        public static string iniA310Data { get; set; } = string.Empty;
        public static string iniA300Data { get; set; } = string.Empty;
        public static string iniA330Data { get; set; } = string.Empty;
        public static string fssERJData { get; set; } = string.Empty;
        public static string msfsATRData { get; set; } = string.Empty;
        public static string JF146Data { get; set; } = string.Empty;

        /// <summary>
        /// Connection string for the activation database. It is read once, when the class is first
        /// used, and every ActivateAsync call shares it.
        /// </summary>
        static string cs = Utility.GetConnectionString();


        /// <summary>
        /// Path of the persisted activation state, used by SaveToFile and LoadFromFile.
        /// ShowDataFromFile builds the same path again from the same two pieces.
        /// </summary>
        private static readonly string DataFilePath =
                  Path.Combine(Utility.userDataFolder, "data.bin");

        /// <summary>
        /// Semicolon-separated list of the fifteen activatable keys. ActivateAsync splits it to
        /// limit acftTable to these names before using it as a table name. DEFAULT is not in the
        /// list, so it can never be activated.
        /// </summary>
        public static string AcftTables()
        {
            return "FENA320;FBWA320;INIA350;INIA310;INIA300;INIA330;FBWA380;PMDG737;PMDG777;IFLY737;MSFS787;AEROCRJ;FSSERJ;MSFSATR;JF146";
        }

        /// <summary>
        /// Maps a profile key to the string returned by the matching Aircraft class's WriteProfile.
        /// Any key outside the sixteen cases, including null, matches no case and returns an empty
        /// string.
        /// </summary>
        public static string RestoreAcftProfile(string baseProfile)
        {
            string data = "";
            switch (baseProfile)
            {
                case "DEFAULT":
                    // DEFAULT is the only case that passes an argument (false) to its
                    // WriteProfile; every other key calls a parameterless WriteProfile.
                    data = Aircraft.MSFS_Default.WriteProfile(false);
                    break;
                case "FENA320":
                    data = Aircraft.FEN_A320.WriteProfile();
                    break;
                case "FBWA320":
                    data = Aircraft.FBW_A320.WriteProfile();
                    break;
                case "FBWA380":
                    data = Aircraft.FBW_A380.WriteProfile();
                    break;
                case "PMDG737":
                    data = Aircraft.PMDG_B737.WriteProfile();
                    break;
                case "PMDG777":
                    data = Aircraft.PMDG_B777.WriteProfile();
                    break;
                case "IFLY737":
                    data = Aircraft.IFLY_B737.WriteProfile();
                    break;
                case "MSFS787":
                    data = Aircraft.MSFS_B787.WriteProfile();
                    break;
                case "AEROCRJ":
                    data = Aircraft.AERO_CRJ.WriteProfile();
                    break;
                case "INIA350":
                    data = Aircraft.INI_A350.WriteProfile();
                    break;
                case "INIA310":
                    data = Aircraft.INI_A310.WriteProfile();
                    break;
                case "INIA300":
                    data = Aircraft.INI_A300.WriteProfile();
                    break;
                case "INIA330":
                    data = Aircraft.INI_A330.WriteProfile();
                    break;
                case "FSSERJ":
                    data = Aircraft.FSS_ERJ.WriteProfile();
                    break;
                case "MSFSATR":
                    data = Aircraft.MSFS_ATR.WriteProfile();
                    break;
                case "JF146":
                    data = Aircraft.JF_146.WriteProfile();
                    break;
            }

            return data;
        }
        /// <summary>
        /// Uses the same key-to-class routing as RestoreAcftProfile but returns ProfileOptions
        /// instead. Any key outside the sixteen cases yields an empty string.
        /// </summary>
        public static string AcftProfileOptions(string baseProfile)
        {
            string data = "";
            switch (baseProfile)
            {
                case "DEFAULT":
                    data = Aircraft.MSFS_Default.ProfileOptions();
                    break;
                case "FENA320":
                    data = Aircraft.FEN_A320.ProfileOptions();
                    break;
                case "FBWA320":
                    data = Aircraft.FBW_A320.ProfileOptions();
                    break;
                case "FBWA380":
                    data = Aircraft.FBW_A380.ProfileOptions();
                    break;
                case "PMDG737":
                    data = Aircraft.PMDG_B737.ProfileOptions();
                    break;
                case "PMDG777":
                    data = Aircraft.PMDG_B777.ProfileOptions();
                    break;
                case "IFLY737":
                    data = Aircraft.IFLY_B737.ProfileOptions();
                    break;
                case "MSFS787":
                    data = Aircraft.MSFS_B787.ProfileOptions();
                    break;
                case "AEROCRJ":
                    data = Aircraft.AERO_CRJ.ProfileOptions();
                    break;
                case "INIA350":
                    data = Aircraft.INI_A350.ProfileOptions();
                    break;
                case "INIA310":
                    data = Aircraft.INI_A310.ProfileOptions();
                    break;
                case "INIA300":
                    data = Aircraft.INI_A300.ProfileOptions();
                    break;
                case "INIA330":
                    data = Aircraft.INI_A330.ProfileOptions();
                    break;
                case "FSSERJ":
                    data = Aircraft.FSS_ERJ.ProfileOptions();
                    break;
                case "MSFSATR":
                    data = Aircraft.MSFS_ATR.ProfileOptions();
                    break;
                case "JF146":
                    data = Aircraft.JF_146.ProfileOptions();
                    break;
            }

            return data;
        }

        /// <summary>
        /// Reports whether the key in acftTable is licensed, as the text ACTIVATED or NOT
        /// ACTIVATED. DEFAULT, an empty or null acftTable, or any unlisted key falls through the
        /// switch and keeps the NOT ACTIVATED default.
        /// </summary>
        public static string GetActivationStatus()
        {
            string currentStatus = "NOT ACTIVATED";
            switch (Activation.acftTable)
            {
                case "FENA320":
                    currentStatus = Activation.isFenA320Active ? "ACTIVATED" : "NOT ACTIVATED";
                    break;
                case "FBWA320":
                    currentStatus = Activation.isFbwA320Active ? "ACTIVATED" : "NOT ACTIVATED";
                    break;
                case "FBWA380":
                    currentStatus = Activation.isFbwA380Active ? "ACTIVATED" : "NOT ACTIVATED";
                    break;
                case "INIA350":
                    currentStatus = Activation.isIniA350Active ? "ACTIVATED" : "NOT ACTIVATED";
                    break;
                case "INIA310":
                    currentStatus = Activation.isIniA310Active ? "ACTIVATED" : "NOT ACTIVATED";
                    break;
                case "INIA330":
                    currentStatus = Activation.isIniA330Active ? "ACTIVATED" : "NOT ACTIVATED";
                    break;
                case "INIA300":
                    currentStatus = Activation.isIniA300Active ? "ACTIVATED" : "NOT ACTIVATED";
                    break;
                case "PMDG737":
                    currentStatus = Activation.isPmdg737Active ? "ACTIVATED" : "NOT ACTIVATED";
                    break;
                case "PMDG777":
                    currentStatus = Activation.isPmdg777Active ? "ACTIVATED" : "NOT ACTIVATED";
                    break;
                case "IFLY737":
                    currentStatus = Activation.isIfly737Active ? "ACTIVATED" : "NOT ACTIVATED";
                    break;
                case "MSFS787":
                    currentStatus = Activation.isMsfs787Active ? "ACTIVATED" : "NOT ACTIVATED";
                    break;
                case "AEROCRJ":
                    currentStatus = Activation.isAeroCrjActive ? "ACTIVATED" : "NOT ACTIVATED";
                    break;
                case "FSSERJ":
                    currentStatus = Activation.isFssErjActive ? "ACTIVATED" : "NOT ACTIVATED";
                    break;
                case "MSFSATR":
                    currentStatus = Activation.isMsfsAtrActive ? "ACTIVATED" : "NOT ACTIVATED";
                    break;
                case "JF146":
                    currentStatus = Activation.isJF146Active ? "ACTIVATED" : "NOT ACTIVATED";
                    break;
            }

            return currentStatus;
        }

        /// <summary>
        /// Builds the list of profile keys the user may pick. It always starts with DEFAULT and
        /// appends ";KEY" for each active flag, in a fixed order. With FENA320 and PMDG737 active
        /// the result is "DEFAULT;FENA320;PMDG737"; with nothing active it is just "DEFAULT".
        /// </summary>
        public static string CurrentActiveAcftProfiles()
        {
            string currentStatus = "DEFAULT";
            
            if (isFenA320Active)
            {
                currentStatus = currentStatus + ";FENA320";
            }
            if (isFbwA320Active)
            {
                currentStatus = currentStatus + ";FBWA320";
            }
            // A second check of the FBWA320 flag adds HDWA330, so an active FBWA320 yields
            // "DEFAULT;FBWA320;HDWA330". HDWA330 has no flag of its own and is listed only through
            // FBWA320.
            if (isFbwA320Active)
            {
                currentStatus = currentStatus + ";HDWA330";
            }
            if (isFbwA380Active)
            {
                currentStatus = currentStatus + ";FBWA380";
            }
            if (isIniA350Active)
            {
                currentStatus = currentStatus + ";INIA350";
            }
            if (isIniA310Active)
            {
                currentStatus = currentStatus + ";INIA310";
            }
            if (isIniA300Active)
            {
                currentStatus = currentStatus + ";INIA300";
            }
            if (isIniA330Active)
            {
                currentStatus = currentStatus + ";INIA330";
            }
            if (isPmdg737Active)
            {
                currentStatus = currentStatus + ";PMDG737";
            }
            if (isPmdg777Active)
            {
                currentStatus = currentStatus + ";PMDG777";
            }
            if (isIfly737Active)
            {
                currentStatus = currentStatus + ";IFLY737";
            }
            if (isMsfs787Active)
            {
                currentStatus = currentStatus + ";MSFS787";
            }
            if (isAeroCrjActive)
            {
                currentStatus = currentStatus + ";AEROCRJ";
            }
            if (isFssErjActive)
            {
                currentStatus = currentStatus + ";FSSERJ";
            }
            if (isMsfsAtrActive)
            {
                currentStatus = currentStatus + ";MSFSATR";
            }
            if (isJF146Active)
            {
                currentStatus = currentStatus + ";JF146";
            }

            return currentStatus;
        }

        //______________________
        //Serialization

        // Very simple XOR cipher (symmetric)
        private static byte[] XorCipher(byte[] buf)
        {
            // XORs each byte in place with one constant byte, so the caller's array is changed and
            // is also the returned array. Running the output through again restores the original
            // bytes, which is why SaveToFile and LoadFromFile share this one method.
            const byte key = 0xAA;
            for (int i = 0; i < buf.Length; i++)
                buf[i] ^= key;
            return buf;
        }

        // Serialize & encrypt
        private static void SaveToFile()
        {
            // Creates the user data folder if needed, so File.WriteAllBytes below does not fail on
            // a first save. An existing folder is left as it is.
            Directory.CreateDirectory(Utility.userDataFolder);
            // This local shadows the static machineId, so the file always records the live machine
            // name. A file saved here loads back only on a machine with the same name.
            string machineId = Environment.MachineName;

            // Build payload: line1 = machineId, then one line per aircraft
            //    of format "key={Active}={Data}"
            var sb = new StringBuilder();
            sb.AppendLine("machineId=" + machineId);
            // When data is set, a line such as "pmdg737=True=S=E=T=2" splits into the six
            // '='-separated fields LoadFromFile needs. An entry that was never activated, such as
            // "pmdg737=False=", gives three fields and is skipped on load. A bool formats as True
            // or False, which bool.Parse reads back.
            sb.AppendLine($"fenA320={isFenA320Active}={fenA320Data}");
            sb.AppendLine($"fbwA320={isFbwA320Active}={fbwA320Data}");
            sb.AppendLine($"fbwA380={isFbwA380Active}={fbwA380Data}");
            sb.AppendLine($"pmdg737={isPmdg737Active}={pmdg737Data}");
            sb.AppendLine($"iniA350={isIniA350Active}={iniA350Data}");
            sb.AppendLine($"iniA310={isIniA310Active}={iniA310Data}");
            sb.AppendLine($"iniA300={isIniA300Active}={iniA300Data}");
            sb.AppendLine($"iniA330={isIniA330Active}={iniA330Data}");
            sb.AppendLine($"pmdg777={isPmdg777Active}={pmdg777Data}");
            sb.AppendLine($"ifly737={isIfly737Active}={ifly737Data}");
            sb.AppendLine($"msfs787={isMsfs787Active}={msfs787Data}");
            sb.AppendLine($"aeroCRJ={isAeroCrjActive}={aeroCRJData}");
            sb.AppendLine($"fssERJ={isFssErjActive}={fssERJData}");
            sb.AppendLine($"msfsATR={isMsfsAtrActive}={msfsATRData}");
            sb.AppendLine($"jf146={isJF146Active}={JF146Data}");

            // Serialize to bytes, XOR, write
            var raw = Encoding.UTF8.GetBytes(sb.ToString());
            var enc = XorCipher(raw);
            // Rewrites the whole file each time, so every flag and data string is saved, not only
            // the pair just activated.
            File.WriteAllBytes(DataFilePath, enc);
        }

        /// <summary>
        /// Writes a text report of the stored licences next to data.bin and opens it in Notepad.
        /// The existence of data.bin is only a gate. The rows come from the in-memory data strings,
        /// so they show whatever LoadFromFile or ActivateAsync last set.
        /// </summary>
        public static void ShowDataFromFile()
        {
            try
            {
                var reportPath = Path.Combine(Utility.userDataFolder, "activationReport.txt");

                var dataBinPath = Path.Combine(
                    Utility.userDataFolder,
                    "data.bin"
                );

                // With no data.bin, the user gets an info message and no report is written or
                // opened.
                if (!File.Exists(dataBinPath))
                {
                    Utility.InfoMessage("Licence data could not be found.  Have you activated a product?", "FSFO Info");
                    return;
                }

                // The first row is a header. The format pads the columns to 26, 30, 20 and 5
                // characters, left-aligned, so they line up in a fixed-width view. The product
                // label in the header uses a non-breaking space before its colon.
                var rows = new List<string>();

                // Header

                rows.Add(
                    string.Format("{0,-26} || {1,-30} || {2,-20} || {3,-5}",
                        "PRODUCT\u00A0: LICENCE", "EMAIL ADDRESS", "LAST ACTIVATED", "TIMES ACTIVED"
                    )
                );

                // Emit each data entry that splits on '=' into at least 4 parts
                var entries = new[] {
                    new { Name = "FENA320", Data = fenA320Data },
                    new { Name = "FBWA320", Data = fbwA320Data },
                    new { Name = "FBWA380", Data = fbwA380Data },
                    new { Name = "INIA350", Data = iniA350Data },
                    new { Name = "INIA310", Data = iniA310Data },
                    new { Name = "INIA300", Data = iniA300Data },
                    new { Name = "INIA330", Data = iniA330Data },
                    new { Name = "PMDG737", Data = pmdg737Data },
                    new { Name = "PMDG777", Data = pmdg777Data },
                    new { Name = "IFLY737", Data = ifly737Data },
                    new { Name = "MSFS787", Data = msfs787Data },
                    new { Name = "AEROCRJ", Data = aeroCRJData },
                    new { Name = "MSFSATR", Data = msfsATRData },
                    new { Name = "FSSERJ",  Data = fssERJData },
                    new { Name = "JF146",   Data = JF146Data }
                };

                // Data "S=E=T=2" becomes a row of the key plus " : S", then E, T and 2. An empty
                // data string splits into one part and is left out, so when nothing has been
                // activated the report holds only the header.
                foreach (var e in entries)
                {
                    var parts = e.Data.Split('=');
                    if (parts.Length >= 4)
                    {
                        rows.Add(
                            string.Format("{0,-26} || {1,-30} || {2,-20} || {3,-5}",
                            e.Name + " : " + parts[0],
                            parts[1],
                            parts[2],
                            parts[3]
                            )
                        );
                    }
                }

                // 3) Write the report
                File.WriteAllLines(reportPath, rows);

                // 4) Open the physical file in Notepad
                Process.Start("notepad.exe", reportPath);
            }
            catch (Exception ex)
            {
                // Any failure, such as writing the report or starting Notepad, is appended to the
                // activation log rather than shown to the user.
                Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + Environment.NewLine + ex.ToString() + Environment.NewLine;
            }

        }

        /// <summary>
        /// Restores the flags and data strings from data.bin, but only when the file's machineId
        /// line matches this machine's name. If the file is missing or the name differs, all
        /// current values stay unchanged. Each entry read overwrites its pair and adds a KEY=TRUE
        /// or KEY=FALSE line to the activation log. Pairs with no line in the file are not reset.
        /// </summary>
        public static void LoadFromFile()
        {
            if (!File.Exists(DataFilePath)) return;

            try
            {
                // Read & decrypt
                var enc = File.ReadAllBytes(DataFilePath);
                // The same XOR pass that encoded the file decodes it here.
                var raw = XorCipher(enc);
                // Splitting on both CR and LF, with empty entries removed, turns the CRLF pairs
                // written by AppendLine into clean lines instead of leaving blank items between
                // them.
                var lines = Encoding.UTF8
                                     .GetString(raw)
                                     .Split(new[] { '\r', '\n' },
                                            StringSplitOptions.RemoveEmptyEntries);

                // Check machineId
                var firstLine = lines.FirstOrDefault(l =>
                    l.StartsWith("machineId=", StringComparison.OrdinalIgnoreCase));
                // The machineId line may appear anywhere in the file and is matched by a
                // case-insensitive prefix. Without that line nothing is loaded.
                if (firstLine == null) return;

                // Splitting into at most two parts keeps any later '=' inside the value. The value
                // must equal Environment.MachineName exactly, including case, so a data.bin copied
                // from a machine with a different name loads nothing.
                var parts0 = firstLine.Split(new[] { '=' }, 2);
                if (parts0.Length < 2 ||
                    !string.Equals(parts0[1], Environment.MachineName, StringComparison.Ordinal))
                    return;

                // **record** the machineId from file
                machineId = parts0[1];

                // Load each profile line
                foreach (var line in lines)
                {
                    // Splits into at most six parts: the key, the flag and the four data fields,
                    // with any extra '=' left inside the last field. The machineId line yields two
                    // parts and fails the length check, as do lines for keys that were never
                    // activated.
                    var parts = line.Split(new[] { '=' }, 6);
                    if (parts.Length < 6) continue;

                    // Keys match case-sensitively, in the spelling that SaveToFile writes, such as
                    // "fenA320". A line with an unknown key is ignored.
                    switch (parts[0])
                    {
                        case "fenA320":
                            // bool.Parse accepts True or False in any case and throws on anything
                            // else. The catch below then ends the loop, so entries earlier in the
                            // file keep their loaded values and later entries are not read.
                            isFenA320Active = bool.Parse(parts[1]);
                            // Joins the four data fields back with '=', giving the in-memory value
                            // the same "SERIAL=EMAIL=TIMESTAMP=COUNT" form that ActivateAsync
                            // builds.
                            fenA320Data = $"{parts[2]}={parts[3]}={parts[4]}={parts[5]}";
                            Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + "FENA320=" + isFenA320Active.ToString().ToUpper() + Environment.NewLine;
                            break;
                        case "fbwA320":
                            isFbwA320Active = bool.Parse(parts[1]);
                            fbwA320Data = $"{parts[2]}={parts[3]}={parts[4]}={parts[5]}";
                            Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + "FBWA320=" + isFbwA320Active.ToString().ToUpper() + Environment.NewLine;
                            break;
                        case "fbwA380":
                            isFbwA380Active = bool.Parse(parts[1]);
                            fbwA380Data = $"{parts[2]}={parts[3]}={parts[4]}={parts[5]}";
                            Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + "FBWA380=" + isFbwA380Active.ToString().ToUpper() + Environment.NewLine;
                            break;
                        case "iniA350":
                            isIniA350Active = bool.Parse(parts[1]);
                            iniA350Data = $"{parts[2]}={parts[3]}={parts[4]}={parts[5]}";
                            Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + "INIA350=" + isIniA350Active.ToString().ToUpper() + Environment.NewLine;
                            break;
                        case "iniA310":
                            isIniA310Active = bool.Parse(parts[1]);
                            iniA310Data = $"{parts[2]}={parts[3]}={parts[4]}={parts[5]}";
                            Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + "INIA310=" + isIniA310Active.ToString().ToUpper() + Environment.NewLine;
                            break;
                        case "iniA300":
                            isIniA300Active = bool.Parse(parts[1]);
                            iniA300Data = $"{parts[2]}={parts[3]}={parts[4]}={parts[5]}";
                            Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + "INIA300=" + isIniA300Active.ToString().ToUpper() + Environment.NewLine;
                            break;
                        case "iniA330":
                            isIniA330Active = bool.Parse(parts[1]);
                            iniA330Data = $"{parts[2]}={parts[3]}={parts[4]}={parts[5]}";
                            Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + "INIA330=" + isIniA330Active.ToString().ToUpper() + Environment.NewLine;
                            break;
                        case "pmdg737":
                            isPmdg737Active = bool.Parse(parts[1]);
                            pmdg737Data = $"{parts[2]}={parts[3]}={parts[4]}={parts[5]}";
                            Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + "PMDG737=" + isPmdg737Active.ToString().ToUpper() + Environment.NewLine;
                            break;
                        case "pmdg777":
                            isPmdg777Active = bool.Parse(parts[1]);
                            pmdg777Data = $"{parts[2]}={parts[3]}={parts[4]}={parts[5]}";
                            Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + "PMDG777=" + isPmdg777Active.ToString().ToUpper() + Environment.NewLine;
                            break;
                        case "ifly737":
                            isIfly737Active = bool.Parse(parts[1]);
                            ifly737Data = $"{parts[2]}={parts[3]}={parts[4]}={parts[5]}";
                            Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + "IFLY737=" + isIfly737Active.ToString().ToUpper() + Environment.NewLine;
                            break;
                        case "msfs787":
                            isMsfs787Active = bool.Parse(parts[1]);
                            msfs787Data = $"{parts[2]}={parts[3]}={parts[4]}={parts[5]}";
                            Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + "MSFS787=" + isMsfs787Active.ToString().ToUpper() + Environment.NewLine;
                            break;
                        case "aeroCRJ":
                            isAeroCrjActive = bool.Parse(parts[1]);
                            aeroCRJData = $"{parts[2]}={parts[3]}={parts[4]}={parts[5]}";
                            Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + "AEROCRJ=" + isAeroCrjActive.ToString().ToUpper() + Environment.NewLine;
                            break;
                        case "fssERJ":
                            isFssErjActive = bool.Parse(parts[1]);
                            fssERJData = $"{parts[2]}={parts[3]}={parts[4]}={parts[5]}";
                            Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + "FSSERJ=" + isFssErjActive.ToString().ToUpper() + Environment.NewLine;
                            break;
                        case "msfsATR":
                            isMsfsAtrActive = bool.Parse(parts[1]);
                            msfsATRData = $"{parts[2]}={parts[3]}={parts[4]}={parts[5]}";
                            Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + "MSFSATR=" + isMsfsAtrActive.ToString().ToUpper() + Environment.NewLine;
                            break;
                        case "jf146":
                            isJF146Active = bool.Parse(parts[1]);
                            JF146Data = $"{parts[2]}={parts[3]}={parts[4]}={parts[5]}";
                            Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + "JF146=" + isJF146Active.ToString().ToUpper() + Environment.NewLine;
                            break;
                    }
                }
            }
            catch(Exception ex) {
                // Read, decode and parse failures are appended to the activation log, and the
                // method returns normally.
                Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + ex.ToString() + Environment.NewLine;
            }
        }


        /// <summary>
        /// Activates the key in acftTable for a serial and an email. It reloads local state and
        /// returns true at once if that key is already active. Otherwise it reads the serial's
        /// count from the table named by acftTable, increments it, marks the key active in memory,
        /// creates the key's profile file if missing and saves data.bin. Every exception, including
        /// the argument checks below, is caught, logged and turned into false, so callers only ever
        /// see the bool.
        /// </summary>
        public static async Task<bool> ActivateAsync(string serialNumber, string email)
        {
            try
            {
                // 1) Validate
                if (serialNumber?.Length != 16)
                    throw new ArgumentException("Serial must be exactly 16 characters.", nameof(serialNumber));
                if (string.IsNullOrWhiteSpace(email))
                    throw new ArgumentException("Email is required.", nameof(email));
                if (string.IsNullOrWhiteSpace(Activation.acftTable))
                    throw new InvalidOperationException("acftTable not set.");

                // Reloading first lets a key already recorded as active in this machine's data.bin
                // succeed without contacting the database or using up one of the serial's
                // activations.
                Activation.LoadFromFile();

                // Only the flag belonging to acftTable counts; another active key does not trigger
                // this shortcut.
                if ((Activation.acftTable == "FENA320" && Activation.isFenA320Active)
                      || (Activation.acftTable == "PMDG737" && Activation.isPmdg737Active)
                      || (Activation.acftTable == "PMDG777" && Activation.isPmdg777Active)
                      || (Activation.acftTable == "MSFS787" && Activation.isMsfs787Active)
                      || (Activation.acftTable == "IFLY737" && Activation.isIfly737Active)
                      || (Activation.acftTable == "INIA350" && Activation.isIniA350Active)
                      || (Activation.acftTable == "INIA310" && Activation.isIniA310Active)
                      || (Activation.acftTable == "INIA300" && Activation.isIniA300Active)
                      || (Activation.acftTable == "INIA330" && Activation.isIniA330Active)
                      || (Activation.acftTable == "FBWA320" && Activation.isFbwA320Active)
                      || (Activation.acftTable == "FBWA380" && Activation.isFbwA380Active)
                      || (Activation.acftTable == "AEROCRJ" && Activation.isAeroCrjActive)
                      || (Activation.acftTable == "FSSERJ" && Activation.isFssErjActive)
                      || (Activation.acftTable == "MSFSATR" && Activation.isMsfsAtrActive)
                      || (Activation.acftTable == "JF146" && Activation.isJF146Active))
                {
                    // Returns before the whitelist and database steps and without saving, since
                    // nothing has changed.
                    return true;
                }

                // Only known aircraft tables may be used as a table name
                if (Array.IndexOf(AcftTables().Split(';'), acftTable) < 0)
                {
                    return false;
                }

                // One UTC timestamp serves both the database update and the local data string, so
                // LastActivated and the stored timestamp agree.
                DateTime now = DateTime.UtcNow;
                // This local shadows the static machineId, so the database records the live
                // machine name.
                string machineId = Environment.MachineName;
                int oldCount;

                // The using block disposes the connection once both commands finish, before any of
                // the local file work below.
                using (var conn = new MySql.Data.MySqlClient.MySqlConnection(cs))
                {
                    // ConfigureAwait(false) lets the continuation resume without the caller's
                    // synchronization context, so code after this await, including the Utility
                    // message calls, may run on a thread-pool thread.
                    await conn.OpenAsync().ConfigureAwait(false);

                    using (var lookup = conn.CreateCommand())
                    {
                        // The table name comes from acftTable, checked above, and the serial is
                        // passed as the @sn parameter. ExecuteScalar returns the first column of
                        // the first row, or null when no row matches.
                        lookup.CommandText = $@"
SELECT ActivationCount
  FROM `{acftTable}`
 WHERE SerialNumber = @sn;";
                        lookup.Parameters.AddWithValue("@sn", serialNumber);

                        object status = await lookup.ExecuteScalarAsync().ConfigureAwait(false);


                        // A missing row gives null and a NULL column gives DBNull. Both are
                        // reported as an unknown serial and return false.
                        if (status == null || status == DBNull.Value)
                        {
                            Utility.WarnMessage($"Serial number not found in the activation database.", "FSFO Warning");
                            return false;
                        }

                        // Convert.ToInt32 accepts whichever numeric type the driver returns for
                        // ActivationCount. The value feeds the limit check, the FirstActivated
                        // rule and newCount.
                        oldCount = Convert.ToInt32(status);

                        // The limit is five. A stored count of 4 passes and becomes 5, while a
                        // count of 5 or more is refused with a warning and no update.
                        if (oldCount >= 5)
                        {
                            Utility.WarnMessage($"Activation limit of {5} exceeded.  You have already activated {oldCount} times.", "FSFO Warning");

                            return false;
                        }
                    }
                    using (var lookup = conn.CreateCommand())
                    {
                        // The UPDATE does the increment in the database and records the email,
                        // machine and time. FirstActivated is set only when the count read above
                        // was 0, so a first activation stamps both dates and later ones keep the
                        // original first date.
                        lookup.CommandText = $@"
UPDATE `{acftTable}`
   SET ActivationCount = ActivationCount + 1,
       Email           = @em,
       MachineId       = @mid,
       LastActivated   = @now,
       FirstActivated  = IF(@oldCount = 0, @now, FirstActivated)
 WHERE SerialNumber   = @sn;";
                        lookup.Parameters.AddWithValue("@sn", serialNumber);
                        lookup.Parameters.AddWithValue("@em", email);
                        lookup.Parameters.AddWithValue("@mid", machineId);
                        lookup.Parameters.AddWithValue("@now", now);
                        lookup.Parameters.AddWithValue("@oldCount", oldCount);

                        // ExecuteNonQuery returns the number of rows changed. A result of 0 means
                        // no row matched the serial at update time, which is reported as a failed
                        // update.
                        if ((await lookup.ExecuteNonQueryAsync().ConfigureAwait(false)) == 0)
                        {
                            Utility.WarnMessage($"Failed to update activation record.", "FSFO Warning");
                            return false;
                        }

                    }
                }
                // 2) New activation count = oldCount+1
                int newCount = oldCount + 1;

                // 3) Build data string: "SERIAL=EMAIL=ISO_TIMESTAMP=COUNT"
                var dataString = $"{serialNumber}={email}={now:o}={newCount}";
                // The round-trip "o" timestamp format contains no '=', so the four fields of
                // dataString split apart again in LoadFromFile and ShowDataFromFile. sgMsg
                // receives each generated profile string; every path assigns it before it is
                // written, so its initial value is never used.
                var sgMsg = "NA";
                // 4) Activate the one relevant aircraft in memory
                switch (acftTable)
                {
                    // Each case sets the key's flag and data and calls Utility.CreateAcftDirectory
                    // with the key. Only when KEY\KEY.dat is missing under flowsChkFolder does it
                    // announce the questions, write WriteProfile's result there and show a
                    // confirmation once the file exists. Activation never overwrites an existing
                    // .dat file.
                    case "FENA320":
                        isFenA320Active = true;
                        fenA320Data = dataString;
                        Utility.CreateAcftDirectory(Activation.acftTable);
                        if (!File.Exists(Utility.flowsChkFolder + "\\FENA320\\FENA320.dat"))
                        {
                            CreateProfileMessage(Activation.acftTable);
                            sgMsg = FEN_A320.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\FENA320\\FENA320.dat", sgMsg);
                            // The existence check confirms the write before the success message;
                            // if no file appears after Utility.WriteFile, no message is shown.
                            if (File.Exists(Utility.flowsChkFolder + "\\FENA320\\FENA320.dat"))
                            {
                                Utility.InfoMessage("FEN A320 PROFILE CREATED", "FSFO Info");
                            }
                        }
                        break;
                    case "FBWA320":
                        isFbwA320Active = true;
                        fbwA320Data = dataString;
                        Utility.CreateAcftDirectory(Activation.acftTable);

                        if (!File.Exists(Utility.flowsChkFolder + "\\FBWA320\\FBWA320.dat"))
                        {
                            CreateProfileMessage(Activation.acftTable);
                            sgMsg = FBW_A320.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\FBWA320\\FBWA320.dat", sgMsg);
                            if (File.Exists(Utility.flowsChkFolder + "\\FBWA320\\FBWA320.dat"))
                            {
                                Utility.InfoMessage("FBW A320 PROFILE CREATED", "FSFO Info");
                            }
                        }

                        // The && short-circuits, so the question is asked only while HDWA330.dat
                        // does not exist. Answering no skips the file and the activation still
                        // succeeds. The file goes in the FBWA320 folder, not a folder of its own.
                        if (!File.Exists(Utility.flowsChkFolder + "\\FBWA320\\HDWA330.dat") && Utility.YesorNoMessage("The Headwind A330 is free for FBW A320 owners.  Generate a profile now?", "FSFO Confirm")) 
                        {
                            sgMsg = FBW_A320.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\FBWA320\\HDWA330.dat", sgMsg);
                            if (File.Exists(Utility.flowsChkFolder + "\\FBWA320\\HDWA330.dat"))
                            {
                                Utility.InfoMessage("HEADWIND A330 PROFILE CREATED", "FSFO Info");
                            }
                        }
                        break;
                    case "FBWA380":
                        isFbwA380Active = true;
                        fbwA380Data = dataString;
                        Utility.CreateAcftDirectory(Activation.acftTable);
                        if (!File.Exists(Utility.flowsChkFolder + "\\FBWA380\\FBWA380.dat"))
                        {
                            CreateProfileMessage(Activation.acftTable);
                            sgMsg = FBW_A380.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\FBWA380\\FBWA380.dat", sgMsg);
                            if (File.Exists(Utility.flowsChkFolder + "\\FBWA380\\FBWA380.dat"))
                            {
                                Utility.InfoMessage("FBW A380 PROFILE CREATED", "FSFO Info");
                            }
                        }
                        break;
                    case "INIA350":
                        isIniA350Active = true;
                        iniA350Data = dataString;
                        Utility.CreateAcftDirectory(Activation.acftTable);
                        if (!File.Exists(Utility.flowsChkFolder + "\\INIA350\\INIA350.dat"))
                        {
                            CreateProfileMessage(Activation.acftTable);
                            sgMsg = INI_A350.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\INIA350\\INIA350.dat", sgMsg);
                            if (File.Exists(Utility.flowsChkFolder + "\\INIA350\\INIA350.dat"))
                            {
                                Utility.InfoMessage("INI A350 PROFILE CREATED", "FSFO Info");
                            }
                        }
                        break;
                    case "INIA330":
                        isIniA330Active = true;
                        iniA330Data = dataString;
                        Utility.CreateAcftDirectory(Activation.acftTable);
                        if (!File.Exists(Utility.flowsChkFolder + "\\INIA330\\INIA330.dat"))
                        {
                            CreateProfileMessage(Activation.acftTable);
                            sgMsg = INI_A330.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\INIA330\\INIA330.dat", sgMsg);
                            if (File.Exists(Utility.flowsChkFolder + "\\INIA330\\INIA330.dat"))
                            {
                                Utility.InfoMessage("INI A330 PROFILE CREATED", "FSFO Info");
                            }
                        }

                        // Same pattern for INIA321.dat in the INIA330 folder. The question appears
                        // only while that file is missing, and declining it does not affect the
                        // activation.
                        if (!File.Exists(Utility.flowsChkFolder + "\\INIA330\\INIA321.dat") && Utility.YesorNoMessage("The iniBuilds A321 is free for iniBuilds A330 owners.  Generate a profile now?", "FSFO Confirm"))
                        {
                            sgMsg = FBW_A320.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\INIA330\\INIA321.dat", sgMsg);
                            if (File.Exists(Utility.flowsChkFolder + "\\INIA330\\INIA321.dat"))
                            {
                                Utility.InfoMessage("iniBuilds A321 PROFILE CREATED", "FSFO Info");
                            }
                        }
                        break;
                    case "INIA310":
                        isIniA310Active = true;
                        iniA310Data = dataString;
                        Utility.CreateAcftDirectory(Activation.acftTable);
                        if (!File.Exists(Utility.flowsChkFolder + "\\INIA310\\INIA310.dat"))
                        {
                            CreateProfileMessage(Activation.acftTable);
                            sgMsg = INI_A310.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\INIA310\\INIA310.dat", sgMsg);
                            if (File.Exists(Utility.flowsChkFolder + "\\INIA310\\INIA310.dat"))
                            {
                                Utility.InfoMessage("INI A310 PROFILE CREATED", "FSFO Info");
                            }
                        }
                        break;
                    case "INIA300":
                        isIniA300Active = true;
                        iniA300Data = dataString;
                        Utility.CreateAcftDirectory(Activation.acftTable);
                        if (!File.Exists(Utility.flowsChkFolder + "\\INIA300\\INIA300.dat"))
                        {
                            CreateProfileMessage(Activation.acftTable);
                            sgMsg = INI_A300.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\INIA300\\INIA300.dat", sgMsg);
                            if (File.Exists(Utility.flowsChkFolder + "\\INIA300\\INIA300.dat"))
                            {
                                Utility.InfoMessage("INI A300 PROFILE CREATED", "FSFO Info");
                            }
                        }
                        break;
                    case "PMDG737":
                        isPmdg737Active = true;
                        pmdg737Data = dataString;
                        Utility.CreateAcftDirectory(Activation.acftTable);
                        if (!File.Exists(Utility.flowsChkFolder + "\\PMDG737\\PMDG737.dat"))
                        {
                            CreateProfileMessage(Activation.acftTable);
                            sgMsg = PMDG_B737.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\PMDG737\\PMDG737.dat", sgMsg);
                            if (File.Exists(Utility.flowsChkFolder + "\\PMDG737\\PMDG737.dat"))
                            {
                                Utility.InfoMessage("PMDG 737 PROFILE CREATED", "FSFO Info");
                                // The offer to edit the options file comes only right after a new
                                // profile was created, so reactivating with an existing
                                // PMDG737.dat skips it. Answering yes calls
                                // EnsureSdkBroadcastEnabled with this aircraft's package folder
                                // and ini file name.
                                if(Utility.YesorNoMessage("For PMDG aircraft, you must enable broadcasting in the 737_Options.ini file, in the pmdg-aircraft-737 folder." +Environment.NewLine + Environment.NewLine + "Would you like FSFO to edit this file?", "FSFO Confirm")) {
                                    EnsureSdkBroadcastEnabled("pmdg-aircraft-737", "737_Options.ini");
                                }
                            }
                        }
                        break;
                    case "PMDG777":
                        isPmdg777Active = true;
                        pmdg777Data = dataString;
                        Utility.CreateAcftDirectory(Activation.acftTable);
                        if (!File.Exists(Utility.flowsChkFolder + "\\PMDG777\\PMDG777.dat"))
                        {
                            CreateProfileMessage(Activation.acftTable);
                            sgMsg = PMDG_B777.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\PMDG777\\PMDG777.dat", sgMsg);
                            if (File.Exists(Utility.flowsChkFolder + "\\PMDG777\\PMDG777.dat"))
                            {
                                Utility.InfoMessage("PMDG 777 PROFILE CREATED", "FSFO Info");
                                // Same offer for the 777 options file, again only after a new
                                // profile has been written.
                                if (Utility.YesorNoMessage("For PMDG aircraft, you must enable broadcasting in the 777Options.ini file, in the pmdg-aircraft-77w folder." + Environment.NewLine + Environment.NewLine + "Would you like FSFO to edit this file?", "FSFO Confirm"))
                                {
                                    EnsureSdkBroadcastEnabled("pmdg-aircraft-77w", "777Options.ini");
                                }
                            }
                        }
                        break;
                    case "MSFS787":
                        isMsfs787Active = true;
                        msfs787Data = dataString;
                        Utility.CreateAcftDirectory(Activation.acftTable);
                        if (!File.Exists(Utility.flowsChkFolder + "\\MSFS787\\MSFS787.dat"))
                        {
                            CreateProfileMessage(Activation.acftTable);
                            sgMsg = MSFS_B787.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\MSFS787\\MSFS787.dat", sgMsg);
                            if (File.Exists(Utility.flowsChkFolder + "\\MSFS787\\MSFS787.dat"))
                            {
                                Utility.InfoMessage("MSFS 787 PROFILE CREATED", "FSFO Info");
                            }
                        }
                        break;
                    case "IFLY737":
                        isIfly737Active = true;
                        ifly737Data = dataString;
                        Utility.CreateAcftDirectory(Activation.acftTable);
                        if (!File.Exists(Utility.flowsChkFolder + "\\IFLY737\\IFLY737.dat"))
                        {
                            CreateProfileMessage(Activation.acftTable);
                            sgMsg = IFLY_B737.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\IFLY737\\IFLY737.dat", sgMsg);
                            if (File.Exists(Utility.flowsChkFolder + "\\IFLY737\\IFLY737.dat"))
                            {
                                Utility.InfoMessage("IFLY 737 PROFILE CREATED", "FSFO Info");
                            }
                        }
                        break;
                    case "AEROCRJ":
                        isAeroCrjActive = true;
                        aeroCRJData = dataString;
                        Utility.CreateAcftDirectory(Activation.acftTable);
                        if (!File.Exists(Utility.flowsChkFolder + "\\AEROCRJ\\AEROCRJ.dat"))
                        {
                            CreateProfileMessage(Activation.acftTable);
                            sgMsg = AERO_CRJ.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\AEROCRJ\\AEROCRJ.dat", sgMsg);
                            if (File.Exists(Utility.flowsChkFolder + "\\AEROCRJ\\AEROCRJ.dat"))
                            {
                                Utility.InfoMessage("AERO CRJ PROFILE CREATED", "FSFO Info");
                            }
                        }
                        break;
                    case "FSSERJ":
                        isFssErjActive = true;
                        fssERJData = dataString;
                        Utility.CreateAcftDirectory(Activation.acftTable);
                        if (!File.Exists(Utility.flowsChkFolder + "\\FSSERJ\\FSSERJ.dat"))
                        {
                            CreateProfileMessage(Activation.acftTable);
                            sgMsg = FSS_ERJ.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\FSSERJ\\FSSERJ.dat", sgMsg);
                            if (File.Exists(Utility.flowsChkFolder + "\\FSSERJ\\FSSERJ.dat"))
                            {
                                Utility.InfoMessage("FSS ERJ PROFILE CREATED", "FSFO Info");
                            }
                        }
                        break;
                    case "JF146":
                        isJF146Active = true;
                        JF146Data = dataString;
                        Utility.CreateAcftDirectory(Activation.acftTable);
                        if (!File.Exists(Utility.flowsChkFolder + "\\JF146\\JF146.dat"))
                        {
                            CreateProfileMessage(Activation.acftTable);
                            sgMsg = JF_146.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\JF146\\JF146.dat", sgMsg);
                            if (File.Exists(Utility.flowsChkFolder + "\\JF146\\JF146.dat"))
                            {
                                Utility.InfoMessage("JF 146 PROFILE CREATED", "FSFO Info");
                            }
                        }
                        break;
                    case "MSFSATR":
                        isMsfsAtrActive = true;
                        msfsATRData = dataString;
                        Utility.CreateAcftDirectory(Activation.acftTable);
                        if (!File.Exists(Utility.flowsChkFolder + "\\MSFSATR\\MSFSATR.dat"))
                        {
                            CreateProfileMessage(Activation.acftTable);
                            sgMsg = MSFS_ATR.WriteProfile();
                            Utility.WriteFile(Utility.flowsChkFolder + "\\MSFSATR\\MSFSATR.dat", sgMsg);
                            if (File.Exists(Utility.flowsChkFolder + "\\MSFSATR\\MSFSATR.dat"))
                            {
                                Utility.InfoMessage("MSFS ATR PROFILE CREATED", "FSFO Info");
                            }
                        }
                        break;
                }

                // 5) Persist to data.bin
                SaveToFile();
            }
            catch (Exception ex)
            {
                // Failures from validation, the database or the local file work all end here; the
                // method logs them and reports false.
                Logs.CurrentFsfoLog.ACTIVATION = Logs.CurrentFsfoLog.ACTIVATION + Environment.NewLine + ex.ToString() + Environment.NewLine;
                return false;
            }

            // Reached after SaveToFile has written data.bin with the new flag. The already-active
            // shortcut above returns true earlier without saving.
            return true;
        }

        /// <summary>
        /// Warns when the loaded profile key does not fit the model string in
        /// FsuipcMgt.acftModel.Value, judged by prefix matches for each key. DEFAULT and INIA330
        /// pass for any model, and a key with no case here never passes, so it always triggers the
        /// warning. The method only shows a message and changes no state.
        /// </summary>
        public static void AircraftTest()
        {
            bool isAcftActive = false;

            switch (FlightData.CurrentInfo.acftProfileLoaded )
            {

                case "DEFAULT":
                    isAcftActive = true;
                    break;
                case "FENA320":
                    // Three prefix spellings are accepted for this key. StartsWith(string) is
                    // case-sensitive, so a model string with different letter case does not match.
                    if (FsuipcMgt.acftModel.Value.StartsWith("ATCCOM.AC_MODEL_A3") || FsuipcMgt.acftModel.Value.StartsWith("ATCCOM.AC_MODEL A3") || FsuipcMgt.acftModel.Value.StartsWith("A3"))
                    {
                        isAcftActive = true;
                    }
                    break;
                case "FBWA320":
                    // This key also accepts model strings starting with the A330 forms, so an A330
                    // model loaded under FBWA320 passes without a warning.
                    if (FsuipcMgt.acftModel.Value.StartsWith("A20N") || FsuipcMgt.acftModel.Value.StartsWith("Airbus A320") || FsuipcMgt.acftModel.Value.StartsWith("ATCCOM.AC_MODEL A3") || FsuipcMgt.acftModel.Value.StartsWith("TT:ATCCOM.AC_MODEL A330") || FsuipcMgt.acftModel.Value.StartsWith("A330"))
                    {
                        isAcftActive = true;
                    }
                    break;
                case "FBWA380":
                    if (FsuipcMgt.acftModel.Value.StartsWith("Airbus A380") || FsuipcMgt.acftModel.Value.StartsWith("ATCCOM.AC_MODEL A38"))
                    {
                        isAcftActive = true;
                    }
                    break;
                case "IFLY737":
                // IFLY737 and PMDG737 share one case and one set of prefixes, so either key passes
                // for the same model strings.
                case "PMDG737":
                    if (FsuipcMgt.acftModel.Value.StartsWith("73") || FsuipcMgt.acftModel.Value.StartsWith("B73") || FsuipcMgt.acftModel.Value.StartsWith("ATCCOM.AC_MODEL B73"))
                    {
                        isAcftActive = true;
                    }
                    break;
                case "PMDG777":
                    if (FsuipcMgt.acftModel.Value.StartsWith("ATCCOM.AC_MODEL B77"))
                    {
                        isAcftActive = true;
                    }
                    break;
                case "MSFS787":
                    if (FsuipcMgt.acftModel.Value.StartsWith("TT:ATCCOM.AC_MODEL_B78X") || FsuipcMgt.acftModel.Value.StartsWith("B78"))
                    {
                        isAcftActive = true;
                    }
                    break;
                case "AEROCRJ":
                    if (FsuipcMgt.acftModel.Value.StartsWith("CRJ"))
                    {
                        isAcftActive = true;
                    }
                    break;
                case "INIA350":
                    if (FsuipcMgt.acftModel.Value.StartsWith("A350"))
                    {
                        isAcftActive = true;
                    }
                    break;
                case "INIA310":
                    if (FsuipcMgt.acftModel.Value.StartsWith("ATCCOM.AC_MODEL A310"))
                    {
                        isAcftActive = true;
                    }
                    break;
                case "INIA300":
                    if (FsuipcMgt.acftModel.Value.StartsWith("A300"))
                    {
                        isAcftActive = true;
                    }
                    break;
                case "INIA330":
                    // INIA330 passes without looking at the model, the same as DEFAULT.
                    isAcftActive = true;
                    break;
                case "FSSERJ":
                    if (FsuipcMgt.acftModel.Value.StartsWith("E17") || FsuipcMgt.acftModel.Value.StartsWith("E19"))
                    {
                        isAcftActive = true;
                    }
                    break;
                case "MSFSATR":
                    // A model starting with 42 or 72 passes; any other model loaded under MSFSATR
                    // shows the warning.
                    if (FsuipcMgt.acftModel.Value.StartsWith("42") || FsuipcMgt.acftModel.Value.StartsWith("72"))
                    {
                        isAcftActive = true;
                    }
                    break;
                case "JF146":
                    if (FsuipcMgt.acftModel.Value.StartsWith("TT:ATCCOM.AC_MODEL BA46") || FsuipcMgt.acftModel.Value.StartsWith("Avroliner"))
                    {
                        isAcftActive = true;
                    }
                    break;
            }

            if(!isAcftActive)
            {
                // Only a warning is shown; the loaded profile stays in place whatever the user
                // does with the message.
                Utility.WarnMessage("Please verify your aircraft profile!  You're using profile "+ FlightData.CurrentInfo.acftProfileLoaded +" For Aircraft "+FsuipcMgt.acftModel.Value+Environment.NewLine+Environment.NewLine+"Is this correct?", "FSFO Warning");
            }
        }

        /// <summary>
        /// Shown just before each WriteProfile call in ActivateAsync, naming the key whose default
        /// profile is about to be generated.
        /// </summary>
        private static void CreateProfileMessage(string acft)
        {
            Utility.InfoMessage("FSFO will now ask you a few questions to generate your default profile for aircraft " + acft, "FSFO Info");
        }

        /// <summary>
        /// Appends an [SDK] section that enables data and CDU broadcast to the named ini file
        /// inside the named package folder. It does this in two candidate locations, one under
        /// LocalApplicationData and one under ApplicationData, each handled on its own. A missing
        /// file is skipped, and a file that already contains "[SDK]" is left untouched, so a second
        /// run changes nothing.
        /// </summary>
        public static void EnsureSdkBroadcastEnabled(string folder, string iniFile )
        {
            string msStore = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string[] roaming = {
                Path.Combine(
                    msStore,
                    "Packages", "Microsoft.FlightSimulator_8wekyb3d8bbwe",
                    "LocalState", "packages", folder, "work"
                ),
        Path.Combine(
                    appData,
                    "Microsoft Flight Simulator", "Packages", folder, "work") 
    };

            // These lines are appended after a blank line, as a new section at the end of the
            // file.
            string[] setting = {
                "[SDK]",
                "EnableDataBroadcast=1",
                "EnableCDUBroadcast.0=1",
                "EnableCDUBroadcast.1=1",
                "EnableCDUBroadcast.2=1"
            };


            foreach (var folder2 in roaming)
            {
                var path = Path.Combine(folder2, iniFile);
                if (!File.Exists(path))
                    continue;

                var text = File.ReadAllText(path);
                // The test is a case-sensitive substring search, so any existing [SDK] text stops
                // the append, whatever keys follow it.
                if (text.Contains("[SDK]"))
                    continue;

                var sb = new StringBuilder(text);
                // If the file does not end in a newline, one is added first, so the blank line
                // below still separates the new section from the last existing line.
                if (!text.EndsWith("\r\n") && !text.EndsWith("\n"))
                    sb.AppendLine();
                sb.AppendLine();
                foreach (var ln in setting)
                    sb.AppendLine(ln);

                // Rewrites the whole file as the original text followed by the new section.
                File.WriteAllText(path, sb.ToString());
            }
        }

    }
}
