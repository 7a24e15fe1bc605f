/*
 * Keeps the operator panel's settings in a small file and holds shared runtime state for the rest
 * of the GUI, all through static members of one class. ReadSettings must run first. It fills the
 * sound file names and PF keys, then parses volume, eight tone bytes, language and printer units
 * from the file in that order. It stops at the first bad field and falls back to
 * RestoreFactoryDefaults, which saves again through WriteSettings. Because WriteSettings writes
 * the same field order, the numeric values of ToneType, ToneEvent, LanguageType and
 * PrinterUnitsType are part of the file format. Volume lives in the wave-out device rather than a
 * field, and the language is a culture string that drives ResourceString, the chosen font and the
 * localized tone and event names built by InitStrings.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;

namespace WildfireOcpGui
{
    /// <summary>
    /// Every member is static, so the fields below are one shared copy for the whole process, and a
    /// change made from any screen is seen by every other caller.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Sixteen is the sum of the 4 volume bytes, the 8 tone bytes and the 4 language bytes in
        /// the layout WriteSettings builds.
        /// </summary>
        public const int iSETTING_FILE_SIZE_IN_BYTES = 16;
        public const int iLANG_DESCRIPTOR_SIZE_IN_BYTES = 10;
        /// <summary>
        /// Shared scratch size for reading and writing. The fields take the first 20 bytes (4
        /// volume, 8 tones, 4 language, 4 printer units), and WriteSettings always writes all 50
        /// bytes, with the rest as zeros.
        /// </summary>
        public const int iBUFFER_SIZE_IN_BYTES = 50;
        /// <summary>
        /// ReadSettings only reads this path. WriteSettings creates the file when it is missing and
        /// otherwise overwrites it.
        /// </summary>
        public const string iSETTINGS_FILENAME = "\\.\\Hard Disk\\Settings.txt";

        /// <summary>
        /// Each value is the raw waveOutSetVolume argument, with the same 16-bit level repeated in
        /// the low word (left channel) and the high word (right channel). For example, 0x3333 is
        /// 13107 of 65535, which is the 20% in the comment.
        /// </summary>
        public enum Volumes
        {
            OFF    = 0X00000000, /* 0% */
            LOW    = 0X33333333, /* 20% */
            NORMAL = 0X66666666, /* 40% */
            /// <summary>
            /// Values from 0x80000000 upward exceed int.MaxValue, so they need unchecked to fit
            /// this int-based enum. The Volume getter compares them through their uint forms.
            /// </summary>
            MEDIUM = unchecked((int)0X99999999), /* 60% */
            HIGH   = unchecked((int)0XCCCCCCCC), /* 80% */
            VERY_HIGH = unchecked((int)0XFFFFFFFF), /* 100% */
        };

        /// <summary>
        /// The ordinal, not the name, is saved as a 4-byte field, so inserting or reordering
        /// members changes the meaning of existing settings files. NumLanguages is a count, not a
        /// language, and ReadSettings rejects it like any other out-of-range value.
        /// </summary>
        public enum LanguageType
        {
            English = 0,
            French,
            German,
            Italian,
            Dutch,
            Portuguese,
            Spanish,
            Japanese,
            ChineseTrad,
            ChineseSimp,
            Korean,
            Russian,
            NumLanguages
        };

        /// <summary>
        /// Each member has an explicit code rather than an ordinal, so the list is not in numeric
        /// order. NoEvent, at 10000, lies well above the other codes.
        /// </summary>
        public enum EventCode
        {
            Initilized = 0,                  //Base and lamps framed have successfully initialized
            LampsReadyForCalibration = 108,      //Lamps are on and fans are spinning at a proper speed
            DocumentJam = 30,			   //A document is jamming the document handler path
            MultiFeed = 23,                  //Two or more documents are not properly aligned

            /* Non-Custom Events */
            PatchDetected = 6,
            PodOpen = 25,
            PodClose = 26,
            RemoveCartridge = 292,           //Remove the solid ink cartridge. The esra event does not give a printing reason, only tells of the fault. So the cartridge must be pulled out and checked for weirdness in order to print again.
            HRPrinterFailure = 295,          //The HR printer experienced an unrecoverable error and needs to be restarted (power cycled).
            NoEvent = 10000
        };

        public enum Catagory
        {
            Volume = 0,
            Tones,
            Warnings,
            Language,
            ImageAddress,
            Defaults
        };

        /// <summary>
        /// Indexes both ms_tones and m_strEvents. NumToneEvents (8) sizes both arrays and fixes the
        /// tone block of the file at offsets 4 to 11, so adding an event moves the language and
        /// printer-units fields.
        /// </summary>
        public enum ToneEvent
        {
            Initilized = 0,
            LampsReady,
            Warning,
            Error,
            Jam,
            MultiFeed,
            PatchDetected,
            ButtonPress,
            NumToneEvents
        };

        /// <summary>
        /// Stored as one byte per event and used as the index into ms_sFilenames and m_strTones.
        /// ReadSettings accepts exactly 0 to 20, the 21 named members, and reordering them changes
        /// which sound a saved byte selects.
        /// </summary>
        public enum ToneType
        {
            Block = 0,
            ButtonClick,
            ButtonPress,
            Chimes,
            ChordLow,
            ChordDown,
            ChordFlat,
            ChordSynth,
            ChordSharp,
            ChordSynthLow,
            ChordUp,
            Clicks,
            Ding,
            DingFlat,
            DingThree,
            Error,
            Exclamation,
            Notify,
            PopHigh,
            PopLow,
            PopUp,
            NumToneTypes
        };

        public enum EnergyStarMessage
        {
            None,
            RemovePrinter
        };

        public enum ProgressBarType
        {
            SelfTest = 1,
            Download,
            LampWarmup
        };

        /// <summary>
        /// Holds one ToneType byte per ToneEvent, indexed by event. It starts as all zeros, which
        /// means Block for every event, until ReadSettings or RestoreFactoryDefaults fills it.
        /// </summary>
        private static byte[] ms_tones = new byte[(int)ToneEvent.NumToneEvents];

        /// <summary>
        /// These culture codes are passed to ResourceString.SetCulture. Every language lookup below
        /// compares ms_sLanguage against them with exact string equality.
        /// </summary>
        public const string iSETTINGS_FRENCH = "fr-FR";
        public const string iSETTINGS_ENGLISH = "en-US";
        public const string iSETTINGS_GERMAN = "de-DE";
        public const string iSETTINGS_DUTCH = "nl-NL";
        public const string iSETTINGS_PORTUGUESE = "pt-BR";
        public const string iSETTINGS_SPANISH = "es-ES";
        public const string iSETTINGS_JAPANESE = "ja-JP";
        public const string iSETTINGS_TRAD_CHINESE = "zh-CHT";
        public const string iSETTINGS_SIMP_CHINESE = "zh-CHS";
        public const string iSETTINGS_ITALIAN = "it-IT";
        public const string iSETTINGS_KOREAN = "ko-KR";
        public const string iSETTINGS_RUSSIAN = "ru-RU";
        /// <summary>
        /// Holds the active culture code. It is English until ReadSettings, SetLanguage or the
        /// Language setter replaces it.
        /// </summary>
        private static string ms_sLanguage = iSETTINGS_ENGLISH;

        /// <summary>
        /// Null until InitSoundFilenames fills it. PlayTone and PlayEvent index it directly, so
        /// they rely on ReadSettings, or a direct InitSoundFilenames call, having run first.
        /// </summary>
        private static string[] ms_sFilenames = null;
        private static bool ms_isIAEnabled = false;
        /// <summary>
        /// Count that GetCloseWarnings turns into display text. Factory defaults reset it to 0.
        /// </summary>
        private static uint ms_closeWarnings = 0;
        /// <summary>
        /// Tahoma until SetCurrentFont chooses a font for the current language.
        /// </summary>
        private static string ms_sFontStr = iFONT_TAHOMA;

        /// <summary>
        /// Localized names filled by InitStrings. Both arrays are null before that call, so the
        /// Get...String lookups need it first.
        /// </summary>
        private static string[] m_strEvents = null;
        private static string[] m_strTones = null;

        /// <summary>
        /// Printer and feed flags held only in memory. WriteSettings does not save them.
        /// </summary>
        private static bool m_isFragileFeedModeEnabled = false;
        private static bool m_isPrinterEnabled = false;
        private static bool m_togglePrinterState = false;
        /// <summary>
        /// The inch and millimetre offsets are separate fields, and setting one does not update the
        /// other. Neither is part of the settings file.
        /// </summary>
        private static decimal m_printOffsetInches = (decimal)0.0;
        private static decimal m_printOffsetMM = (decimal)0.0;
        /// <summary>
        /// Starts as Metric. ReadSettings replaces it with the saved value, or with English when
        /// the saved field is neither 1 nor 2.
        /// </summary>
        private static PrinterUnitsType m_printerUnits = PrinterUnitsType.Metric;
        /// <summary>
        /// Starts at 0 and is held only in memory.
        /// </summary>
        private static int m_highResPrinterTimeoutInSec = 0;

        /// <summary>
        /// Font family names. The language aliases further down reuse some of these same names.
        /// </summary>
        public const string iFONT_TAHOMA = "Tahoma";
        public const string iFONT_SIMSUN = "SimSun";
        public const string iFONT_PMINGLIU = "PMingLiu";
        public const string iFONT_NSIMSUN = "NSimsun";
        public const string iFONT_MINGLIU = "MingLiu";
        public const string iFONT_MSUIGOTHIC = "MS UI Gothic";
        public const string iFONT_MSPGOTHIC = "MS PGothic";
        public const string iFONT_MSGOTHIC = "MS Gothic";
        public const string iFONT_COURIERNEW = "Courier New";
        public const string iFONT_GULIMCHE = "GulimChe";
        public const string iFONT_GULIM = "Gulim";
        /// <summary>
        /// SetCurrentFont selects fonts through these four aliases, so changing the font for one of
        /// these languages only needs its alias.
        /// </summary>
        public const string iFONT_JAPANESE = "MS UI Gothic";
        public const string iFONT_CHINESE_TRAD = "MingLiu";
        public const string iFONT_CHINESE_SIMP = "SimSun";
        public const string iFONT_KOREAN = "Gulim";
        /// <summary>
        /// Manifest name of the embedded Korean font. The next constant is the file path that
        /// LoadKoreanFont copies it to and IsKoreanFontSupported checks.
        /// </summary>
        public const string iKOREAN_FONT_RES_PATH = "WildfireOcpGui.Resources.Fonts.gulim_1_30.ac3";
        public const string iKOREAN_FONT_FILE_PATH = "\\Windows\\gulim_1_30.ac3";

        /// <summary>
        /// The value 1 or 2 is saved as 4 bytes at offset 16. Zero is not a member, so a zero
        /// field, as in a file shorter than 20 bytes, falls to English in ReadSettings.
        /// </summary>
        public enum PrinterUnitsType
        {
            English = 1, 
            Metric = 2
        };

        /// <summary>
        /// Registers a font file by path. LoadKoreanFont calls it after making sure the file
        /// exists, and the return value is not examined.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern int AddFontResource(string lpszFilename);

        /// <summary>
        /// Both wave-out calls are given device handle IntPtr.Zero. The Volume property is their
        /// only caller here, and the device holds the current level rather than a field.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        internal static extern int waveOutSetVolume(IntPtr device, int volume);

        [DllImport("coredll.dll", SetLastError = true)]
        internal static extern int waveOutGetVolume(IntPtr device, ref int volume);

        /// <summary>
        /// Parses the file in fixed order: volume at offset 0, tones at 4 to 11, language at 12,
        /// units at 16. ret gates every stage, so the first invalid field skips all later ones and
        /// leads to RestoreFactoryDefaults.
        /// </summary>
        public static void ReadSettings()
        {
            bool ret = true;
            // A new byte array is zero-filled, so any bytes the file does not supply stay 0.
            byte[] buffer = new byte[iBUFFER_SIZE_IN_BYTES];
            int offset = 0x0;

            // These run before the file is touched, so sound names and PF keys are ready even when
            // the file is missing or bad. InitPFKeys runs on every call and resets any earlier PF
            // assignments.
            InitSoundFilenames();
            InitPFKeys();
            
            // A missing file skips every parse stage. RestoreFactoryDefaults then writes the
            // defaults, which creates the file.
            if (!File.Exists(iSETTINGS_FILENAME))
            {
                ret = false;
            }

            if (ret == true)
            {
                using (FileStream fileStream = File.Open(iSETTINGS_FILENAME, FileMode.Open))
                {
                    // The count returned by Read is not used, so a short file leaves zeros behind.
                    // A 16-byte file leaves the units field at 0, which falls to English below. An
                    // empty file parses as volume OFF, every tone Block and English, without
                    // restoring defaults.
                    fileStream.Read(buffer, 0, buffer.Length);
                    fileStream.Close();
                }
            }

            if (ret == true)
            {
                // A valid volume is applied to the device at once, even if a later field fails. In
                // that case RestoreFactoryDefaults then sets NORMAL.
                int vol = System.BitConverter.ToInt32(buffer, offset);

                switch((Volumes)vol)
                {
                    case Volumes.OFF:
                    case Volumes.LOW:
                    case Volumes.NORMAL:
                    case Volumes.MEDIUM:
                    case Volumes.HIGH:
                    case Volumes.VERY_HIGH:
                        Volume = (Volumes)vol;
                        // The offset only advances past a recognized volume. An unrecognized one
                        // leaves ret false and ends parsing.
                        offset += 4;
                        break;
                    default:
                        ret = false;
                        break;
                };
            }

            if (ret == true)
            {
                // Reads one byte per ToneEvent in enum order. Accepted bytes go straight into
                // ms_tones, so a failure partway through leaves the earlier slots changed until
                // RestoreFactoryDefaults overwrites all eight.
                for (int toneIndex = 0; toneIndex < (int)ToneEvent.NumToneEvents; toneIndex++)
                {
                    // For example, a byte of 13 is DingFlat and is kept. A byte of 21 or more
                    // matches no case and sets ret false.
                    ToneType tone = (ToneType)buffer[offset];
                    switch (tone)
                    {
                        case ToneType.Block:
                        case ToneType.ButtonClick:
                        case ToneType.ButtonPress:
                        case ToneType.Chimes:
                        case ToneType.ChordDown:
                        case ToneType.ChordFlat:
                        case ToneType.ChordLow:
                        case ToneType.ChordSharp:
                        case ToneType.ChordSynth:
                        case ToneType.ChordSynthLow:
                        case ToneType.ChordUp:
                        case ToneType.Clicks:
                        case ToneType.Ding:
                        case ToneType.DingFlat:
                        case ToneType.DingThree:
                        case ToneType.Error:
                        case ToneType.Exclamation:
                        case ToneType.Notify:
                        case ToneType.PopHigh:
                        case ToneType.PopLow:
                        case ToneType.PopUp:
                            ms_tones[toneIndex] = buffer[offset];
                            offset++;
                            break;

                        default:
                            ret = false;
                            break;
                    }
                }
            }

            if (ret == true)
            {
                // Reads from offset 12 after a full tone block. For example, a value of 2 selects
                // German, which becomes "de-DE".
                int lang = System.BitConverter.ToInt32(buffer, offset);
                offset += 4;

                switch ((LanguageType)lang)
                {
                    case LanguageType.English:
                    case LanguageType.French:
                    case LanguageType.German:
                    case LanguageType.Italian:
                    case LanguageType.Dutch:
                    case LanguageType.Portuguese:
                    case LanguageType.Spanish:
                    case LanguageType.Japanese:
                    case LanguageType.ChineseSimp:
                    case LanguageType.ChineseTrad:
                    case LanguageType.Korean:
                    case LanguageType.Russian:
                        // SetLanguage only sets the culture code, so SetCulture follows here to
                        // load the matching strings. The font is chosen by SetCurrentFont at the
                        // end.
                        SetLanguage((LanguageType)lang);
                        // Update string resources
                        ResourceString.SetCulture(ms_sLanguage);
                        break;

                    default:
                        ret = false;
                        break;
                }
            }

            if (ret == true)
            {
                // Reads from offset 16. Unlike the other fields, a bad value here does not fail
                // the read: it falls back to English without restoring defaults.
                PrinterUnitsType type = (PrinterUnitsType)System.BitConverter.ToInt32(buffer, offset);
                offset += 4;

                switch(type)
                {
                    case PrinterUnitsType.English:
                    case PrinterUnitsType.Metric:
                        PrinterUnits = type;
                        break;

                    default:
                        PrinterUnits = PrinterUnitsType.English;
                        break;
                }
            }

            // Any failed stage replaces every setting and rewrites the file, so the next start
            // reads a valid file.
            if (ret == false)
            {
                RestoreFactoryDefaults();
            }
            // Runs on both paths, so the font always matches whatever language ended up in
            // ms_sLanguage.
            SetCurrentFont();
        }

        /// <summary>
        /// Builds the same layout ReadSettings parses: volume at 0, tone bytes at 4, language at
        /// 12, printer units at 16. It then writes the whole 50-byte buffer.
        /// </summary>
        public static void WriteSettings()
        {
            int offset = 0;
            byte[] src = null;

            byte[] buffer = new byte[iBUFFER_SIZE_IN_BYTES];

            // Volume is read back from the device through the getter, so a device level that is
            // not one of the six steps is saved as OFF.
            byte[] vol = System.BitConverter.GetBytes((uint)Volume);
            // Saves the language as its enum ordinal. A culture string that GetLanguageEnum does
            // not match is saved as English (0).
            byte[] lang = System.BitConverter.GetBytes((uint)GetLanguageEnum());
            byte[] isIAEnabled = System.BitConverter.GetBytes(ms_isIAEnabled);
            byte[] printerUnits = System.BitConverter.GetBytes((uint)PrinterUnits);

            System.Array.Copy(vol, 0, buffer, offset, vol.Length);
            offset += vol.Length;
            // Copies ms_tones.Length bytes. That length must be 8 for the language to land at
            // offset 12, where ReadSettings looks for it.
            System.Array.Copy(ms_tones, 0, buffer, offset, ms_tones.Length);
            offset += ms_tones.Length;
            System.Array.Copy(lang, 0, buffer, offset, lang.Length);
            offset += lang.Length;
            System.Array.Copy(printerUnits, 0, buffer, offset, printerUnits.Length);
            offset += printerUnits.Length;

            // Any I/O exception is swallowed. Settings then stay in effect for this session but
            // are not saved, and callers get no signal.
            try
            {
                // FileShare.None gives this stream exclusive access while the buffer is written.
                using (FileStream fileStream = File.Open(iSETTINGS_FILENAME, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
                {
                    fileStream.Write(buffer, 0, buffer.Length);
                    fileStream.Close();
                }
            }
            catch
            {
                // Could not write to disk...
            }
        }
        
        /// <summary>
        /// Sets all eight tone slots, the language, image addressing, close warnings and volume,
        /// then saves them. ReadSettings also calls it whenever the file is missing or invalid.
        /// </summary>
        public static void RestoreFactoryDefaults()
        {
            ms_tones[(int)ToneEvent.ButtonPress] = (byte)ToneType.ButtonClick;
            ms_tones[(int)ToneEvent.Error]       = (byte)ToneType.Error;
            ms_tones[(int)ToneEvent.Initilized]  = (byte)ToneType.ChordUp;
            ms_tones[(int)ToneEvent.Jam]         = (byte)ToneType.DingFlat;
            ms_tones[(int)ToneEvent.LampsReady]  = (byte)ToneType.Ding;
            ms_tones[(int)ToneEvent.MultiFeed]   = (byte)ToneType.DingFlat;
            ms_tones[(int)ToneEvent.PatchDetected] = (byte)ToneType.Ding;
            ms_tones[(int)ToneEvent.Warning]     = (byte)ToneType.Notify;

            // Set on the field directly, so the Language setter's side effects do not run here.
            // Within ReadSettings, the closing SetCurrentFont call picks the font for it.
            ms_sLanguage = iSETTINGS_ENGLISH;
            ms_isIAEnabled = true;
            ms_closeWarnings = 0;
            
            // Goes to the device immediately through waveOutSetVolume.
            Volume = Volumes.NORMAL;

            // Saving here means the next ReadSettings finds a file that parses.
            WriteSettings();
        }

        #region Language
        /// <summary>
        /// The setter accepts any string, loads string resources for it and refreshes the font in
        /// one step, unlike SetLanguage, which only sets the code. The getter returns the raw code,
        /// such as "fr-FR".
        /// </summary>
        public static string Language
        {
            get { return ms_sLanguage; }
            set 
            { 
                ms_sLanguage = value;
                ResourceString.SetCulture(ms_sLanguage);
                SetCurrentFont();
            }
        }

        /// <summary>
        /// Reverses SetLanguage by exact, case-sensitive comparison. Any code not in the list,
        /// including null, returns English. For example, "ko-KR" returns Korean, ordinal 10.
        /// </summary>
        public static LanguageType GetLanguageEnum()
        {
            LanguageType ret = LanguageType.English;

            if (iSETTINGS_ENGLISH == ms_sLanguage)
            {
                ret = LanguageType.English;
            }
            else if (iSETTINGS_FRENCH == ms_sLanguage)
            {
                ret = LanguageType.French;
            }
            else if (iSETTINGS_GERMAN == ms_sLanguage)
            {
                ret = LanguageType.German;
            }
            else if (iSETTINGS_ITALIAN == ms_sLanguage)
            {
                ret = LanguageType.Italian;
            }
            else if (iSETTINGS_DUTCH == ms_sLanguage)
            {
                ret = LanguageType.Dutch;
            }
            else if (iSETTINGS_PORTUGUESE == ms_sLanguage)
            {
                ret = LanguageType.Portuguese;
            }
            else if (iSETTINGS_SPANISH == ms_sLanguage)
            {
                ret = LanguageType.Spanish;
            }
            else if (iSETTINGS_JAPANESE == ms_sLanguage)
            {
                ret = LanguageType.Japanese;
            }
            else if (iSETTINGS_SIMP_CHINESE == ms_sLanguage)
            {
                ret = LanguageType.ChineseSimp;
            }
            else if (iSETTINGS_TRAD_CHINESE == ms_sLanguage)
            {
                ret = LanguageType.ChineseTrad;
            }
            else if (iSETTINGS_KOREAN == ms_sLanguage)
            {
                ret = LanguageType.Korean;
            }
            else if (iSETTINGS_RUSSIAN == ms_sLanguage)
            {
                ret = LanguageType.Russian;
            }

            return ret;
        }
        #endregion

        #region Fonts

        /// <summary>
        /// Returns a number as text. Traditional and simplified Chinese each have their own value,
        /// and every language outside the four listed, including null, gets "0".
        /// </summary>
        public static string GetCharacterSet(string lang)
        {
            string ret = "0";

            if (lang == iSETTINGS_KOREAN)
            {
                ret = "130";
            }
            else if (lang == iSETTINGS_TRAD_CHINESE)
            {
                ret = "136";
            }
            else if (lang == iSETTINGS_SIMP_CHINESE)
            {
                ret = "134";
            }
            else if (lang == iSETTINGS_JAPANESE)
            {
                ret = "128";
            }               

            return ret;
        }

        /// <summary>
        /// Chinese, Japanese and Korean get 400. Every other language, including an unknown code,
        /// gets 700.
        /// </summary>
        public static int GetFontWeight(string lang)
        {
            if (lang == iSETTINGS_KOREAN ||
                lang == iSETTINGS_TRAD_CHINESE ||
                lang == iSETTINGS_SIMP_CHINESE ||
                lang == iSETTINGS_JAPANESE)
            {
                return 400;
            }
            else
            {
                return 700;
            }
        }
        
        /// <summary>
        /// Sets the current language (For use within the gui only)
        /// </summary>
        /// <param name="lang">The language you wish to set</param>
        public static void SetLanguage(LanguageType lang)
        {
            // Starting from English means any value without a branch, including NumLanguages,
            // leaves English. Only the code changes here, so callers must follow with
            // ResourceString.SetCulture and SetCurrentFont, as ReadSettings does, or use the
            // Language setter instead.
            ms_sLanguage = iSETTINGS_ENGLISH; // set default to english

            if (LanguageType.French == lang)
            {
                ms_sLanguage = iSETTINGS_FRENCH;
            }
            else if (LanguageType.German == lang)
            {
                ms_sLanguage = iSETTINGS_GERMAN;
            }
            else if (LanguageType.Italian == lang)
            {
                ms_sLanguage = iSETTINGS_ITALIAN;
            }
            else if (LanguageType.Dutch == lang)
            {
                ms_sLanguage = iSETTINGS_DUTCH;
            }
            else if (LanguageType.Portuguese == lang)
            {
                ms_sLanguage = iSETTINGS_PORTUGUESE;
            }
            else if (LanguageType.Spanish == lang)
            {
                ms_sLanguage = iSETTINGS_SPANISH;
            }
            else if (LanguageType.Japanese == lang)
            {
                ms_sLanguage = iSETTINGS_JAPANESE;
            }
            else if (LanguageType.ChineseSimp == lang)
            {
                ms_sLanguage = iSETTINGS_SIMP_CHINESE;
            }
            else if (LanguageType.ChineseTrad == lang)
            {
                ms_sLanguage = iSETTINGS_TRAD_CHINESE;
            }
            else if (LanguageType.Korean == lang)
            {
                ms_sLanguage = iSETTINGS_KOREAN;
            }
            else if (LanguageType.Russian == lang)
            {
                ms_sLanguage = iSETTINGS_RUSSIAN;
            }
        }

        public static string GetLanguageString()
        {
            // The English entry is loaded first and serves as the result for any code without a
            // branch. The text comes from whichever culture ResourceString currently has loaded.
            string ret = ResourceString.LoadStr("ENGLISH");

            if (iSETTINGS_FRENCH == ms_sLanguage)
            {
                ret = ResourceString.LoadStr("FRENCH");
            }
            else if (iSETTINGS_GERMAN == ms_sLanguage)
            {
                ret = ResourceString.LoadStr("GERMAN");
            }
            else if (iSETTINGS_ITALIAN == ms_sLanguage)
            {
                ret = ResourceString.LoadStr("ITALIAN");
            }
            else if (iSETTINGS_DUTCH == ms_sLanguage)
            {
                ret = ResourceString.LoadStr("DUTCH");
            }
            else if (iSETTINGS_PORTUGUESE == ms_sLanguage)
            {
                ret = ResourceString.LoadStr("BRAZIL_PORTUGUESE");
            }
            else if (iSETTINGS_SPANISH == ms_sLanguage)
            {
                ret = ResourceString.LoadStr("SPANISH");
            }
            else if (iSETTINGS_JAPANESE == ms_sLanguage)
            {
                ret = ResourceString.LoadStr("JAPANESE");
            }
            else if (iSETTINGS_SIMP_CHINESE == ms_sLanguage)
            {
                ret = ResourceString.LoadStr("SIMPLIFIED_CHINESE");
            }
            else if (iSETTINGS_TRAD_CHINESE == ms_sLanguage)
            {
                ret = ResourceString.LoadStr("TRADITIONAL_CHINESE");
            }
            else if (iSETTINGS_KOREAN == ms_sLanguage)
            {
                ret = ResourceString.LoadStr("KOREAN");
            }
            else if (iSETTINGS_RUSSIAN == ms_sLanguage)
            {
                ret = ResourceString.LoadStr("RUSSIAN");
            }

            return ret;
        }

        public static string GetCurrentFont()
        {
            // Reflects the last SetCurrentFont call, not necessarily the current language if the
            // code was changed without it.
            return(ms_sFontStr);
        }

        /// <summary>
        /// Must run after every language change; the Language setter and ReadSettings already call
        /// it. Japanese, the two Chinese codes and Korean get their own fonts, and every other code
        /// gets Tahoma.
        /// </summary>
        public static void SetCurrentFont()
        {
            if (iSETTINGS_JAPANESE == ms_sLanguage)
            {
                ms_sFontStr = iFONT_JAPANESE;
            }
            else if (iSETTINGS_SIMP_CHINESE == ms_sLanguage)
            {
                ms_sFontStr = iFONT_CHINESE_SIMP;
            }
            else if (iSETTINGS_TRAD_CHINESE == ms_sLanguage)
            {
                ms_sFontStr = iFONT_CHINESE_TRAD;
            }
            else if (iSETTINGS_KOREAN == ms_sLanguage)
            {
                ms_sFontStr = iFONT_KOREAN;
            }
            else
            {
                ms_sFontStr = iFONT_TAHOMA;
            }
        }

        public static bool IsKoreanFontSupported()
        {
            // True when Utils.GetOCPPlatform() returns anything but 0, or when the Korean font
            // file already exists at its target path.
            return (Utils.GetOCPPlatform() != 0 || File.Exists(iKOREAN_FONT_FILE_PATH));
        }

        /// <summary>
        /// Copies the embedded font to disk only when the file is missing. It then registers the
        /// path whether or not a copy was made.
        /// </summary>
        public static void LoadKoreanFont()
        {
            if (!File.Exists(iKOREAN_FONT_FILE_PATH))
            {
                bool fontCopied = false;
                try
                {
                    using (Stream rStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(iKOREAN_FONT_RES_PATH))
                    using (Stream wStream = new FileStream(iKOREAN_FONT_FILE_PATH, FileMode.CreateNew))
                    using (BinaryReader reader = new BinaryReader(rStream))
                    using (BinaryWriter writer = new BinaryWriter(wStream))
                    {
                        // The copy is only written when SystemManager.CFAvailableInBytes reports more
                        // free bytes than the resource length.
                        if ((SystemManager.CFAvailableInBytes() > (ulong)rStream.Length) && (rStream != null) && (wStream != null))
                        {
                            // Reads the whole resource in one call into a buffer of its length, and
                            // writes only the readLength bytes actually returned.
                            byte[] readBuffer = new byte[rStream.Length];

                            int readLength = reader.Read(readBuffer, 0, readBuffer.Length);

                            writer.Write(readBuffer, 0, readLength);
                            fontCopied = (readLength == readBuffer.Length);
                        }

                        reader.Close();
                        writer.Close();
                        rStream.Close();
                        wStream.Close();
                    }
                }
                finally
                {
                    // An incomplete copy is removed so a later call can copy it again.
                    if (!fontCopied && File.Exists(iKOREAN_FONT_FILE_PATH))
                    {
                        File.Delete(iKOREAN_FONT_FILE_PATH);
                    }
                }
            }

            // Runs on every call, so a font already on disk is registered without copying.
            AddFontResource(iKOREAN_FONT_FILE_PATH);
        }

        public static void FontCollection()
        {
            InstalledFontCollection fontCollection = new InstalledFontCollection();
            FontFamily[] families = fontCollection.Families;
        }

        #endregion

        #region Image Address

        /// <summary>
        /// ReadSettings does not load this value. It stays false until RestoreFactoryDefaults sets
        /// it true or a caller assigns it, and GetImageAddressModeString reports it.
        /// </summary>
        public static bool ImageAddressMode
        {
            get { return (ms_isIAEnabled); }
            set { ms_isIAEnabled = value; }
        }

        #endregion

        #region Printer

        public static bool FragileFeedModeEnabled
        {
            get { return (m_isFragileFeedModeEnabled); }
            set { m_isFragileFeedModeEnabled = value; }
        }

        /// <summary>
        /// Backed by ms_isOcpEnabled, declared near the end of the class, which starts true.
        /// </summary>
        public static bool IsOcpEnabled
        {
            get { return (ms_isOcpEnabled); }
            set { ms_isOcpEnabled = value; }
        }

        public static bool IsPrinterEnabled
        {
            get { return (m_isPrinterEnabled); }
            set { m_isPrinterEnabled = value; }
        }

        public static bool ToggleState
        {
            get { return (m_togglePrinterState); }
            set { m_togglePrinterState = value; }
        }

        public static decimal PrintOffsetInches
        {
            get { return (m_printOffsetInches); }
            set { m_printOffsetInches = value; }
        }

        public static decimal PrintOffsetMM
        {
            get { return (m_printOffsetMM); }
            set { m_printOffsetMM = value; }
        }

        /// <summary>
        /// The only printer setting WriteSettings saves, stored as 4 bytes at offset 16.
        /// </summary>
        public static PrinterUnitsType PrinterUnits
        {
            get { return (m_printerUnits); }
            set { m_printerUnits = value; }
        }

        public static int HighResPrinterTimeoutInSec
        {
            get { return (m_highResPrinterTimeoutInSec); }
            set { m_highResPrinterTimeoutInSec = value; }
        }

        public static string GetImageAddressModeString()
        {
            // Reports ENABLED unless the flag is false, and the text comes from the current
            // culture. GetFragileFeedModeSettingString below works the same way for fragile feed
            // mode.
            string ret = ResourceString.LoadStr("ENABLED");

            if(false == ms_isIAEnabled)
            {
                ret = ResourceString.LoadStr("DISABLED");
            }

            return(ret);
        }

        public static string GetFragileFeedModeSettingString()
        {
            string ret = ResourceString.LoadStr("ENABLED");

            if (false == m_isFragileFeedModeEnabled)
            {
                ret = ResourceString.LoadStr("DISABLED");
            }

            return (ret);
        }

        #endregion

        #region Warnings


        /// <summary>
        /// Holds the raw count shown by GetCloseWarnings. It is not saved to the file, and
        /// RestoreFactoryDefaults resets it to 0.
        /// </summary>
        public static uint CloseWarnings
        {
            get
            {
                return ms_closeWarnings;
            }

            set
            {
                ms_closeWarnings = value;
            }
        }

        /// <summary>
        /// Joins the raw count with a localized unit word. For example, 0 shows the NO_DISPLAY
        /// text, 1 gives "1 " plus SECOND, and 30 gives "30 " plus SECONDS.
        /// </summary>
        public static string GetCloseWarnings()
        {
            string ret = "";

            if (ms_closeWarnings == 0)
            {
                ret = ResourceString.LoadStr("NO_DISPLAY");
            }
            else if (1 == ms_closeWarnings)
            {
                ret = ms_closeWarnings.ToString() + " " + ResourceString.LoadStr("SECOND");
            }
            else if (60 > ms_closeWarnings)
            {
                ret = ms_closeWarnings.ToString() + " " + ResourceString.LoadStr("SECONDS");
            }
            else if (60 == ms_closeWarnings)
            {
                ret = (ms_closeWarnings / 60).ToString() + " " + ResourceString.LoadStr("MINUTE");
            }
            else if (60 < ms_closeWarnings)
            {
                ret = (ms_closeWarnings / 60).ToString() + " " + ResourceString.LoadStr("MINUTES");
            }
            else
            {
                ret = ResourceString.LoadStr("CLOSE_MANUALLY");
            }
                
            return(ret);
        }
        #endregion

        #region Volumes
       
        
        public static Volumes Volume
        {
            // Reads the level from the device each time rather than from a field, so it reflects
            // changes made outside this class.
            get 
            {
                int vol = 0;

                // vol starts at 0, so if the call leaves it unwritten, the result maps to OFF.
                waveOutGetVolume(IntPtr.Zero, ref vol);
                // The uint cast lets top-bit values compare against the uint forms of MEDIUM, HIGH
                // and VERY_HIGH. For example, 0x99999999 read as int is negative and becomes
                // 2576980377 here.
                uint uVol = (uint)vol;

                switch (uVol)
                {
                    case (uint)Volumes.OFF:
                        return (Volumes.OFF);

                    case (uint)Volumes.LOW:
                        return (Volumes.LOW);

                    case (uint)Volumes.NORMAL:
                        return (Volumes.NORMAL);

                    case unchecked((uint)Volumes.MEDIUM):
                        return (Volumes.MEDIUM);

                    case unchecked((uint)Volumes.HIGH):
                        return (Volumes.HIGH);

                    case unchecked((uint)Volumes.VERY_HIGH):
                        return (Volumes.VERY_HIGH);

                    // Any level that is not exactly one of the six steps, such as different left
                    // and right halves, reports as OFF.
                    default:
                        return (Volumes.OFF);
                }
            }
            set 
            {
                // Passes the enum's bit pattern straight to the device as the combined two-channel
                // level.
                waveOutSetVolume(System.IntPtr.Zero, (int)value);
            }
        }

        public static string GetCurrentVolumeString()
        {
            // NORMAL is the starting text, so it also covers NORMAL itself. Each comparison calls
            // the getter and reads the device again, and an unrecognized level shows the OFF text
            // because the getter maps it there.
            string ret = ResourceString.LoadStr("NORMAL");

            if (Volumes.OFF == Volume)
            {
                ret = ResourceString.LoadStr("OFF");
            }
            else if (Volumes.LOW == Volume)
            {
                ret = ResourceString.LoadStr("LOW");
            }
            else if (Volumes.MEDIUM == Volume)
            {
                ret = ResourceString.LoadStr("MEDIUM");
            }
            else if (Volumes.HIGH == Volume)
            {
                ret = ResourceString.LoadStr("HIGH");
            }
            else if (Volumes.VERY_HIGH == Volume)
            {
                ret = ResourceString.LoadStr("VERY_HIGH");
            }

            return(ret);
        }


        #endregion

        #region Tones

        private enum Flags
        {
            SND_SYNC = 0x0,   /* play synchronously (default) */
            SND_ASYNC = 0x1,   /* play asynchronously */
            SND_NODEFAULT = 0x2,   /* silence (!default) if sound not found */
            SND_MEMORY = 0x4,   /* pszSound points to a memory file */
            SND_LOOP = 0x8,   /* loop the sound until next sndPlaySound */
            SND_NOSTOP = 0x10,   /* don't stop any currently playing sound */
            SND_NOWAIT = 0x00002000, /* don't wait if the driver is busy */
            SND_ALIAS = 0x00010000, /* name is a registry alias */
            SND_ALIAS_ID = 0x00110000, /* alias is a predefined ID */
            SND_FILENAME = 0x00020000, /* name is file name */
            SND_RESOURCE = 0x00040004  /* name is resource name or atom */
        };

        public static void PlayTone(ToneType a_toneType)
        {
            // Builds the manifest resource name from a fixed prefix and the file name. For
            // example, Ding gives "WildfireOcpGui.Resources.Waves.ding.wav".
            string file = "WildfireOcpGui.Resources.Waves." + ms_sFilenames[(int)a_toneType];
            WildfireOcpGui.Sound wfsound = new Sound(Assembly.GetExecutingAssembly().GetManifestResourceStream(file));
            wfsound.Play();
        }

        public static void PlayEvent(ToneEvent a_toneEvent)
        {
            // Looks up in two steps: event to tone byte, then tone to file. For example, after
            // factory defaults, Jam gives DingFlat (13), which gives "ding_flat.WAV".
            ToneType tone = (ToneType)ms_tones[(int)a_toneEvent];
            string file = "WildfireOcpGui.Resources.Waves." + ms_sFilenames[(int)tone];

            WildfireOcpGui.Sound wfsound = new Sound(Assembly.GetExecutingAssembly().GetManifestResourceStream(file));
            wfsound.Play();
        }

        public static void InitSoundFilenames()
        {
            // Fills the array only on the first call; later calls change nothing. Names are used
            // exactly as written, including mixed-case extensions, so they must match the embedded
            // resource names.
            if (null == ms_sFilenames)
            {
                ms_sFilenames = new string[(int)ToneType.NumToneTypes];

                ms_sFilenames[(int)ToneType.Block]         = "block.wav";
                ms_sFilenames[(int)ToneType.ButtonClick]   = "button_click.WAV";
                ms_sFilenames[(int)ToneType.ButtonPress]   = "button_press.WAV";
                ms_sFilenames[(int)ToneType.Chimes]        = "chimes.wav";
                ms_sFilenames[(int)ToneType.ChordDown]     = "chord_down.wav";
                ms_sFilenames[(int)ToneType.ChordFlat]     = "chord_flat.wav";
                ms_sFilenames[(int)ToneType.ChordLow]      = "chord_block_low.wav";
                ms_sFilenames[(int)ToneType.ChordSharp]    = "chord_sharp.wav";
                ms_sFilenames[(int)ToneType.ChordSynth]    = "chord_low_synth.wav";
                ms_sFilenames[(int)ToneType.ChordSynthLow] = "chord2_low_synth.wav";
                ms_sFilenames[(int)ToneType.ChordUp]       = "chord_up.wav";
                ms_sFilenames[(int)ToneType.Clicks]        = "clicks.wav";
                ms_sFilenames[(int)ToneType.Ding]          = "ding.wav";
                ms_sFilenames[(int)ToneType.DingFlat]      = "ding_flat.WAV";
                ms_sFilenames[(int)ToneType.DingThree]     = "dings3.wav";
                ms_sFilenames[(int)ToneType.Error]         = "error.wav";
                ms_sFilenames[(int)ToneType.Exclamation]   = "exclamation.wav";
                ms_sFilenames[(int)ToneType.Notify]        = "notify.wav";
                ms_sFilenames[(int)ToneType.PopHigh]       = "pop_high.WAV";
                ms_sFilenames[(int)ToneType.PopLow]        = "pop_low.wav";
                ms_sFilenames[(int)ToneType.PopUp]         = "pop_up.wav";
            }
        }

        public static void InitStrings()
        {
            // The arrays are allocated once, but the text is reloaded on every call. Calling this
            // again after a culture change therefore refreshes every tone and event name into the
            // new language.
            if (null == m_strEvents)
            {
                m_strEvents = new string[(int)ToneEvent.NumToneEvents];
            }

            if (null == m_strTones)
            {
                m_strTones = new string[(int)ToneType.NumToneTypes];
            }

            m_strTones[(int)ToneType.Block] = ResourceString.LoadStr("BLOCK");
            m_strTones[(int)ToneType.ButtonClick] = ResourceString.LoadStr("BUTTON_CLICK");
            m_strTones[(int)ToneType.ButtonPress] = ResourceString.LoadStr("BUTTON_PRESS");
            m_strTones[(int)ToneType.Chimes] = ResourceString.LoadStr("CHIMES");
            m_strTones[(int)ToneType.ChordDown] = ResourceString.LoadStr("CHORD_DOWN");
            m_strTones[(int)ToneType.ChordFlat] = ResourceString.LoadStr("CHORD_FLAT");
            m_strTones[(int)ToneType.ChordLow] = ResourceString.LoadStr("CHORD_LOW");
            m_strTones[(int)ToneType.ChordSharp] = ResourceString.LoadStr("CHORD_SHARP");
            m_strTones[(int)ToneType.ChordSynth] = ResourceString.LoadStr("CHORD_SYNTH");
            m_strTones[(int)ToneType.ChordSynthLow] = ResourceString.LoadStr("CHORD_SYNTH_LOW");
            m_strTones[(int)ToneType.ChordUp] = ResourceString.LoadStr("CHORD_SYNTH_UP");
            m_strTones[(int)ToneType.Clicks] = ResourceString.LoadStr("CLICKS");
            m_strTones[(int)ToneType.Ding] = ResourceString.LoadStr("DING");
            m_strTones[(int)ToneType.DingFlat] = ResourceString.LoadStr("DING_FLAT");
            m_strTones[(int)ToneType.DingThree] = ResourceString.LoadStr("DING_THREE");
            m_strTones[(int)ToneType.Error] = ResourceString.LoadStr("ERROR");
            m_strTones[(int)ToneType.Exclamation] = ResourceString.LoadStr("EXCLAMATION");
            m_strTones[(int)ToneType.Notify] = ResourceString.LoadStr("NOTIFY");
            m_strTones[(int)ToneType.PopHigh] = ResourceString.LoadStr("POP_HIGH");
            m_strTones[(int)ToneType.PopLow] = ResourceString.LoadStr("POP_LOW");
            m_strTones[(int)ToneType.PopUp] = ResourceString.LoadStr("POP_UP");

            m_strEvents[(int)ToneEvent.ButtonPress] = ResourceString.LoadStr("BUTTON_PRESS");
            m_strEvents[(int)ToneEvent.Error] = ResourceString.LoadStr("ERROR");
            m_strEvents[(int)ToneEvent.Initilized] = ResourceString.LoadStr("INITIALIZED");
            m_strEvents[(int)ToneEvent.Jam] = ResourceString.LoadStr("JAM");
            m_strEvents[(int)ToneEvent.LampsReady] = ResourceString.LoadStr("LAMP_READY");
            m_strEvents[(int)ToneEvent.MultiFeed] = ResourceString.LoadStr("MULTIFEED");
            m_strEvents[(int)ToneEvent.PatchDetected] = ResourceString.LoadStr("PATCH_DETECTED");
            m_strEvents[(int)ToneEvent.Warning] = ResourceString.LoadStr("WARNING");
        }

        public static string GetToneString(ToneType a_tone)
        {
            // Needs InitStrings to have run, or m_strTones is still null. The same applies to
            // GetEventString below.
            return (m_strTones[(int)a_tone]);
        }

        public static string GetEventString(ToneEvent a_event)
        {
            return (m_strEvents[(int)a_event]);
        }

        public static string GetToneStringFromEvent(ToneEvent a_event)
        {
            // Resolves the event's stored tone first, then its name. For example, after defaults,
            // LampsReady gives Ding, which gives the DING text.
            return (m_strTones[(int)ms_tones[(int)a_event]]);
        }

        public static ToneType GetToneFromEvent(ToneEvent a_event)
        {
            return((ToneType)ms_tones[(int)a_event]);
        }

        public static void SetToneFromEvent(ToneEvent a_event, ToneType a_type)
        {
            // Changes memory only; WriteSettings is needed to keep it. A value outside 0 to 20
            // that gets saved makes the next ReadSettings reject the file and restore factory
            // defaults.
            ms_tones[(int)a_event] = (byte)a_type;
        }

        public static byte[] GetToneFromEventArray()
        {
            // Returns the live array rather than a copy, so writes by the caller change the tone
            // settings directly.
            return (ms_tones);
        }

        public static void SetToneFromEventArray(byte[] a_toneEvent)
        {
            // Keeps the caller's array itself as the store. It must have exactly NumToneEvents (8)
            // entries, because WriteSettings copies its full length ahead of the language field.
            ms_tones = a_toneEvent;
        }

        #endregion

        #region PF Keys

        /// <summary>
        /// Indexes ms_functionKeys. MAX_PFKEYS is the count of keys, 3, not a key itself.
        /// </summary>
        public enum FunctionKey
        {
            PF1 = 0,
            PF2,
            PF3,
            MAX_PFKEYS
        };

        public enum FunctionKeyFunctions
        {
            None = 0,
	        EndOfJob,
	        TerminateBatch,
	        OmitMultifeed,
	        OmitPrint,
	        OmitPatch,
	        LowerElevator,	// for 8000 beta only
        };

        /// <summary>
        /// One assigned function per PF key, held only in memory and set by InitPFKeys.
        /// </summary>
        private static FunctionKeyFunctions[] ms_functionKeys = new FunctionKeyFunctions[(int)FunctionKey.MAX_PFKEYS];

        public static FunctionKeyFunctions GetFunctionKey(FunctionKey a_funct)
        {
            return ms_functionKeys[(int)a_funct];
        }

        public static void SetFunctionKey(FunctionKey a_key, FunctionKeyFunctions a_funct)
        {
            // Keys at or beyond MAX_PFKEYS are ignored, leaving the table unchanged.
            if ((int)a_key < (int)FunctionKey.MAX_PFKEYS)
            {
                ms_functionKeys[(int)a_key] = a_funct;
            }
        }

        public static void InitPFKeys()
        {
            // ReadSettings calls this every time, so any mapping changed through SetFunctionKey
            // reverts on the next read.
            ms_functionKeys[(int)FunctionKey.PF1] = FunctionKeyFunctions.LowerElevator;
            ms_functionKeys[(int)FunctionKey.PF2] = FunctionKeyFunctions.None;
            ms_functionKeys[(int)FunctionKey.PF3] = FunctionKeyFunctions.None;
        }

        #endregion

        #region Internal Variables

        /// <summary>
        /// Runtime scanner state from here down is held only in memory. None of it is in the
        /// settings file, and every field starts from the value shown on each run.
        /// </summary>
        private static bool ms_isOcpEnabled = true;

        private static string           m_strNextImageAddress = "A.1.0.1";
        private static uint             m_NextIALevel = 1;
        private static uint             m_AFieldLevel = 0;
        private static uint             m_BFieldLevel = 3;
        private static uint             m_CFieldLevel = 2;
        private static uint             m_DFieldLevel = 1;
        private static uint             m_batchCount = 0;
        private static uint             m_sequentialCount = 0;
        private static string           m_strMessageText = "";
        private static uint             m_messageSeverity = 6;
        private static uint             m_scannerPersonality = Utils.OCP_SCANNER_PERSONALITY_I600;
        private static uint             m_patchReadersPresent = 0;
        private static bool             m_criticalErrorState = false;
        private static string           m_strCriticalErrorMessage = "";

        public static string NextImageAddress
        {
            get { return (m_strNextImageAddress); }
            set { m_strNextImageAddress = value; }
        }

        /// <summary>
        /// Stored beside the address string, not derived from it, so keeping the two consistent is
        /// up to whoever sets them.
        /// </summary>
        public static uint NextImageAddressLevel
        {
            get { return (m_NextIALevel); }
            set { m_NextIALevel = value; }
        }

        /// <summary>
        /// Current job's batch Count
        /// </summary>
        public static uint BatchCount
        {
            get { return (m_batchCount); }
            set { m_batchCount = value; }
        }

        /// <summary>
        /// Value of A Field for user feedback
        /// </summary>
        public static uint FieldLevelA
        {
            get { return (m_AFieldLevel); }
            set { m_AFieldLevel = value; }
        }

        /// <summary>
        /// Value of B Field for user feedback
        /// </summary>
        public static uint FieldLevelB
        {
            get { return (m_BFieldLevel); }
            set { m_BFieldLevel = value; }
        }

        /// <summary>
        /// Value of C Field for user feedback
        /// </summary>
        public static uint FieldLevelC
        {
            get { return (m_CFieldLevel); }
            set { m_CFieldLevel = value; }
        }

        /// <summary>
        /// Value of D Field for user feedback
        /// </summary>
        public static uint FieldLevelD
        {
            get { return (m_DFieldLevel); }
            set { m_DFieldLevel = value; }
        }

        /// <summary>
        /// Message text from the most recent error
        /// </summary>
        public static string MessageText
        {
            get { return (m_strMessageText); }
            set { m_strMessageText = value; }
        }
        
        /// <summary>
        /// Message severity level for the most recent error. 6 is good 3 is bad...
        /// </summary>
        public static uint MessageSeverity
        {
            get { return (m_messageSeverity); }
            set { m_messageSeverity = value; }
        }

        /// <summary>
        /// Critical Error State, this state enables the "fatal error" display. It means we have some fatal error and need to depend on the scanners error state. 
        /// </summary>
        public static bool CriticalErrorState
        {
            get { return (m_criticalErrorState); }
            set { m_criticalErrorState = value; }
        }

        /// <summary>
        /// The actual message, this is what is printed to the screen when we have entered the critical error state.
        /// </summary>
        public static string CriticalErrorMsgText
        {
            get { return (m_strCriticalErrorMessage); }
            set { m_strCriticalErrorMessage = value; }
        }
        
        /// <summary>
        /// Sequential Count
        /// </summary>
        public static uint SequentialCount
        {
            get { return (m_sequentialCount); }
            set { m_sequentialCount = value; }
        }

        public static uint ScannerPersonality
        {
            get { return (m_scannerPersonality); }
            set { m_scannerPersonality = value; }
        }

        public static uint PatchReadersPresent
        {
            get { return (m_patchReadersPresent); }
            set { m_patchReadersPresent = value; }
        }

        #endregion
    }
}
