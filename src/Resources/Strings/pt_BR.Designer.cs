namespace WildfireOcpGui.Resources.Strings {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class pt_BR {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal pt_BR() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WildfireOcpGui.Resources.Strings.pt-BR", typeof(pt_BR).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string BATCH {
            get {
                return ResourceManager.GetString("BATCH", resourceCulture);
            }
        }
        
        internal static string BATCH_COMPLETE {
            get {
                return ResourceManager.GetString("BATCH_COMPLETE", resourceCulture);
            }
        }
        
        internal static string BATCH_COUNT {
            get {
                return ResourceManager.GetString("BATCH_COUNT", resourceCulture);
            }
        }
        
        internal static string BATCH_COUNTER {
            get {
                return ResourceManager.GetString("BATCH_COUNTER", resourceCulture);
            }
        }
        
        internal static string BLOCK {
            get {
                return ResourceManager.GetString("BLOCK", resourceCulture);
            }
        }
        
        internal static string BRAZIL_PORTUGUESE {
            get {
                return ResourceManager.GetString("BRAZIL_PORTUGUESE", resourceCulture);
            }
        }
        
        internal static string BUTTON_CLICK {
            get {
                return ResourceManager.GetString("BUTTON_CLICK", resourceCulture);
            }
        }
        
        internal static string BUTTON_PRESS {
            get {
                return ResourceManager.GetString("BUTTON_PRESS", resourceCulture);
            }
        }
        
        internal static string CAL_FAILED {
            get {
                return ResourceManager.GetString("CAL_FAILED", resourceCulture);
            }
        }
        
        internal static string CAL_RESTART {
            get {
                return ResourceManager.GetString("CAL_RESTART", resourceCulture);
            }
        }
        
        internal static string CAL_SUCCEEDED {
            get {
                return ResourceManager.GetString("CAL_SUCCEEDED", resourceCulture);
            }
        }
        
        internal static string CALIBRATION {
            get {
                return ResourceManager.GetString("CALIBRATION", resourceCulture);
            }
        }
        
        internal static string CANCEL {
            get {
                return ResourceManager.GetString("CANCEL", resourceCulture);
            }
        }
        
        internal static string CHANGE_IA_WARNING {
            get {
                return ResourceManager.GetString("CHANGE_IA_WARNING", resourceCulture);
            }
        }
        
        internal static string CHIMES {
            get {
                return ResourceManager.GetString("CHIMES", resourceCulture);
            }
        }
        
        internal static string CHORD_DOWN {
            get {
                return ResourceManager.GetString("CHORD_DOWN", resourceCulture);
            }
        }
        
        internal static string CHORD_FLAT {
            get {
                return ResourceManager.GetString("CHORD_FLAT", resourceCulture);
            }
        }
        
        internal static string CHORD_LOW {
            get {
                return ResourceManager.GetString("CHORD_LOW", resourceCulture);
            }
        }
        
        internal static string CHORD_SHARP {
            get {
                return ResourceManager.GetString("CHORD_SHARP", resourceCulture);
            }
        }
        
        internal static string CHORD_SYNTH {
            get {
                return ResourceManager.GetString("CHORD_SYNTH", resourceCulture);
            }
        }
        
        internal static string CHORD_SYNTH_LOW {
            get {
                return ResourceManager.GetString("CHORD_SYNTH_LOW", resourceCulture);
            }
        }
        
        internal static string CHORD_SYNTH_UP {
            get {
                return ResourceManager.GetString("CHORD_SYNTH_UP", resourceCulture);
            }
        }
        
        internal static string CLEAR {
            get {
                return ResourceManager.GetString("CLEAR", resourceCulture);
            }
        }
        
        internal static string CLEAR_PATH {
            get {
                return ResourceManager.GetString("CLEAR_PATH", resourceCulture);
            }
        }
        
        internal static string CLICKS {
            get {
                return ResourceManager.GetString("CLICKS", resourceCulture);
            }
        }
        
        internal static string CLOSE {
            get {
                return ResourceManager.GetString("CLOSE", resourceCulture);
            }
        }
        
        internal static string CLOSE_MANUALLY {
            get {
                return ResourceManager.GetString("CLOSE_MANUALLY", resourceCulture);
            }
        }
        
        internal static string CLOSE_WARNINGS {
            get {
                return ResourceManager.GetString("CLOSE_WARNINGS", resourceCulture);
            }
        }
        
        internal static string CODE {
            get {
                return ResourceManager.GetString("CODE", resourceCulture);
            }
        }
        
        internal static string COUNT {
            get {
                return ResourceManager.GetString("COUNT", resourceCulture);
            }
        }
        
        internal static string COUNT_ONLY_MODE {
            get {
                return ResourceManager.GetString("COUNT_ONLY_MODE", resourceCulture);
            }
        }
        
        internal static string COUNT_ONLY_MSG {
            get {
                return ResourceManager.GetString("COUNT_ONLY_MSG", resourceCulture);
            }
        }
        
        internal static string COUNT_ONLY_STRING_1 {
            get {
                return ResourceManager.GetString("COUNT_ONLY_STRING_1", resourceCulture);
            }
        }
        
        internal static string COUNT_ONLY_TEST {
            get {
                return ResourceManager.GetString("COUNT_ONLY_TEST", resourceCulture);
            }
        }
        
        internal static string CRITICAL_ERROR {
            get {
                return ResourceManager.GetString("CRITICAL_ERROR", resourceCulture);
            }
        }
        
        internal static string DATE {
            get {
                return ResourceManager.GetString("DATE", resourceCulture);
            }
        }
        
        internal static string DEFAULTS {
            get {
                return ResourceManager.GetString("DEFAULTS", resourceCulture);
            }
        }
        
        internal static string DIAGNOSTIC {
            get {
                return ResourceManager.GetString("DIAGNOSTIC", resourceCulture);
            }
        }
        
        internal static string DING {
            get {
                return ResourceManager.GetString("DING", resourceCulture);
            }
        }
        
        internal static string DING_FLAT {
            get {
                return ResourceManager.GetString("DING_FLAT", resourceCulture);
            }
        }
        
        internal static string DING_THREE {
            get {
                return ResourceManager.GetString("DING_THREE", resourceCulture);
            }
        }
        
        internal static string DISABLE {
            get {
                return ResourceManager.GetString("DISABLE", resourceCulture);
            }
        }
        
        internal static string DISABLED {
            get {
                return ResourceManager.GetString("DISABLED", resourceCulture);
            }
        }
        
        internal static string DO_NOT_SHOW {
            get {
                return ResourceManager.GetString("DO_NOT_SHOW", resourceCulture);
            }
        }
        
        internal static string DOCUMENT_COUNT {
            get {
                return ResourceManager.GetString("DOCUMENT_COUNT", resourceCulture);
            }
        }
        
        internal static string DOCUMENT_JAM {
            get {
                return ResourceManager.GetString("DOCUMENT_JAM", resourceCulture);
            }
        }
        
        internal static string DOCUMENT_MULTI_FEED {
            get {
                return ResourceManager.GetString("DOCUMENT_MULTI_FEED", resourceCulture);
            }
        }
        
        internal static string DONE {
            get {
                return ResourceManager.GetString("DONE", resourceCulture);
            }
        }
        
        internal static string DOWNLOAD_COMPLETE {
            get {
                return ResourceManager.GetString("DOWNLOAD_COMPLETE", resourceCulture);
            }
        }
        
        internal static string DOWNLOAD_FAILED {
            get {
                return ResourceManager.GetString("DOWNLOAD_FAILED", resourceCulture);
            }
        }
        
        internal static string DOWNLOAD_SUCCESS {
            get {
                return ResourceManager.GetString("DOWNLOAD_SUCCESS", resourceCulture);
            }
        }
        
        internal static string DOWNLOADING {
            get {
                return ResourceManager.GetString("DOWNLOADING", resourceCulture);
            }
        }
        
        internal static string DOWNLOADING_WAIT {
            get {
                return ResourceManager.GetString("DOWNLOADING_WAIT", resourceCulture);
            }
        }
        
        internal static string DUTCH {
            get {
                return ResourceManager.GetString("DUTCH", resourceCulture);
            }
        }
        
        internal static string ENABLE {
            get {
                return ResourceManager.GetString("ENABLE", resourceCulture);
            }
        }
        
        internal static string ENABLED {
            get {
                return ResourceManager.GetString("ENABLED", resourceCulture);
            }
        }
        
        internal static string END_BATCH {
            get {
                return ResourceManager.GetString("END_BATCH", resourceCulture);
            }
        }
        
        internal static string END_JOB {
            get {
                return ResourceManager.GetString("END_JOB", resourceCulture);
            }
        }
        
        internal static string ENERGY_STAR {
            get {
                return ResourceManager.GetString("ENERGY_STAR", resourceCulture);
            }
        }
        
        internal static string ENGLISH {
            get {
                return ResourceManager.GetString("ENGLISH", resourceCulture);
            }
        }
        
        internal static string ERROR {
            get {
                return ResourceManager.GetString("ERROR", resourceCulture);
            }
        }
        
        internal static string EVENT {
            get {
                return ResourceManager.GetString("EVENT", resourceCulture);
            }
        }
        
        internal static string EVENT_CODE {
            get {
                return ResourceManager.GetString("EVENT_CODE", resourceCulture);
            }
        }
        
        internal static string EVENT_DESCRIPTION {
            get {
                return ResourceManager.GetString("EVENT_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string EXCLAMATION {
            get {
                return ResourceManager.GetString("EXCLAMATION", resourceCulture);
            }
        }
        
        internal static string FIRMWARE_VERSION {
            get {
                return ResourceManager.GetString("FIRMWARE_VERSION", resourceCulture);
            }
        }
        
        internal static string FIRST_SCAN_DATE {
            get {
                return ResourceManager.GetString("FIRST_SCAN_DATE", resourceCulture);
            }
        }
        
        internal static string FLASHMEM_SHORTAGE {
            get {
                return ResourceManager.GetString("FLASHMEM_SHORTAGE", resourceCulture);
            }
        }
        
        internal static string FRAGILE_FEED_MODE {
            get {
                return ResourceManager.GetString("FRAGILE_FEED_MODE", resourceCulture);
            }
        }
        
        internal static string FRENCH {
            get {
                return ResourceManager.GetString("FRENCH", resourceCulture);
            }
        }
        
        internal static string FRIENDLY_NAME {
            get {
                return ResourceManager.GetString("FRIENDLY_NAME", resourceCulture);
            }
        }
        
        internal static string FRONT {
            get {
                return ResourceManager.GetString("FRONT", resourceCulture);
            }
        }
        
        internal static string GERMAN {
            get {
                return ResourceManager.GetString("GERMAN", resourceCulture);
            }
        }
        
        internal static string HIGH {
            get {
                return ResourceManager.GetString("HIGH", resourceCulture);
            }
        }
        
        internal static string IA_FIXED {
            get {
                return ResourceManager.GetString("IA_FIXED", resourceCulture);
            }
        }
        
        internal static string IA_LEVEL {
            get {
                return ResourceManager.GetString("IA_LEVEL", resourceCulture);
            }
        }
        
        internal static string IA_LEVEL_1 {
            get {
                return ResourceManager.GetString("IA_LEVEL_1", resourceCulture);
            }
        }
        
        internal static string IA_LEVEL_2 {
            get {
                return ResourceManager.GetString("IA_LEVEL_2", resourceCulture);
            }
        }
        
        internal static string IA_LEVEL_3 {
            get {
                return ResourceManager.GetString("IA_LEVEL_3", resourceCulture);
            }
        }
        
        internal static string IDLE_STATE {
            get {
                return ResourceManager.GetString("IDLE_STATE", resourceCulture);
            }
        }
        
        internal static string IMAGE_ADDRESS {
            get {
                return ResourceManager.GetString("IMAGE_ADDRESS", resourceCulture);
            }
        }
        
        internal static string IMAGE_ADDRESS_MODE {
            get {
                return ResourceManager.GetString("IMAGE_ADDRESS_MODE", resourceCulture);
            }
        }
        
        internal static string IMAGE_CAL_MSG {
            get {
                return ResourceManager.GetString("IMAGE_CAL_MSG", resourceCulture);
            }
        }
        
        internal static string IMAGE_CALIBRATION {
            get {
                return ResourceManager.GetString("IMAGE_CALIBRATION", resourceCulture);
            }
        }
        
        internal static string IMAGE_CALIBRATION_TITLE {
            get {
                return ResourceManager.GetString("IMAGE_CALIBRATION_TITLE", resourceCulture);
            }
        }
        
        internal static string INFO_GMT_CLOCK {
            get {
                return ResourceManager.GetString("INFO_GMT_CLOCK", resourceCulture);
            }
        }
        
        internal static string INFO_LOCAL_CLOCK {
            get {
                return ResourceManager.GetString("INFO_LOCAL_CLOCK", resourceCulture);
            }
        }
        
        internal static string INFORMATION {
            get {
                return ResourceManager.GetString("INFORMATION", resourceCulture);
            }
        }
        
        internal static string INIT_FAILED_MSG {
            get {
                return ResourceManager.GetString("INIT_FAILED_MSG", resourceCulture);
            }
        }
        
        internal static string INIT_MESSAGE_1 {
            get {
                return ResourceManager.GetString("INIT_MESSAGE_1", resourceCulture);
            }
        }
        
        internal static string INIT_MESSAGE_2 {
            get {
                return ResourceManager.GetString("INIT_MESSAGE_2", resourceCulture);
            }
        }
        
        internal static string INITIALIZED {
            get {
                return ResourceManager.GetString("INITIALIZED", resourceCulture);
            }
        }
        
        internal static string ITALIAN {
            get {
                return ResourceManager.GetString("ITALIAN", resourceCulture);
            }
        }
        
        internal static string JAM {
            get {
                return ResourceManager.GetString("JAM", resourceCulture);
            }
        }
        
        internal static string JAPANESE {
            get {
                return ResourceManager.GetString("JAPANESE", resourceCulture);
            }
        }
        
        internal static string KOREAN {
            get {
                return ResourceManager.GetString("KOREAN", resourceCulture);
            }
        }
        
        internal static string LAMP_READY {
            get {
                return ResourceManager.GetString("LAMP_READY", resourceCulture);
            }
        }
        
        internal static string LAMP_WARM_UP {
            get {
                return ResourceManager.GetString("LAMP_WARM_UP", resourceCulture);
            }
        }
        
        internal static string LAMPS_ON_HOURS {
            get {
                return ResourceManager.GetString("LAMPS_ON_HOURS", resourceCulture);
            }
        }
        
        internal static string LAMPS_READY {
            get {
                return ResourceManager.GetString("LAMPS_READY", resourceCulture);
            }
        }
        
        internal static string LANGUAGE {
            get {
                return ResourceManager.GetString("LANGUAGE", resourceCulture);
            }
        }
        
        internal static string LAST_IMAGE_ADDRESS {
            get {
                return ResourceManager.GetString("LAST_IMAGE_ADDRESS", resourceCulture);
            }
        }
        
        internal static string LOUDER {
            get {
                return ResourceManager.GetString("LOUDER", resourceCulture);
            }
        }
        
        internal static string LOW {
            get {
                return ResourceManager.GetString("LOW", resourceCulture);
            }
        }
        
        internal static string LOWER_ELEVATOR {
            get {
                return ResourceManager.GetString("LOWER_ELEVATOR", resourceCulture);
            }
        }
        
        internal static string MECH_CAL_MSG {
            get {
                return ResourceManager.GetString("MECH_CAL_MSG", resourceCulture);
            }
        }
        
        internal static string MECH_CALIBRATION {
            get {
                return ResourceManager.GetString("MECH_CALIBRATION", resourceCulture);
            }
        }
        
        internal static string MEDIUM {
            get {
                return ResourceManager.GetString("MEDIUM", resourceCulture);
            }
        }
        
        internal static string MESSAGE_LOG {
            get {
                return ResourceManager.GetString("MESSAGE_LOG", resourceCulture);
            }
        }
        
        internal static string MESSAGE_LOG_CLEAR {
            get {
                return ResourceManager.GetString("MESSAGE_LOG_CLEAR", resourceCulture);
            }
        }
        
        internal static string MINUTE {
            get {
                return ResourceManager.GetString("MINUTE", resourceCulture);
            }
        }
        
        internal static string MINUTES {
            get {
                return ResourceManager.GetString("MINUTES", resourceCulture);
            }
        }
        
        internal static string MULTIFEED {
            get {
                return ResourceManager.GetString("MULTIFEED", resourceCulture);
            }
        }
        
        internal static string NETWORK {
            get {
                return ResourceManager.GetString("NETWORK", resourceCulture);
            }
        }
        
        internal static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        internal static string NO_DISPLAY {
            get {
                return ResourceManager.GetString("NO_DISPLAY", resourceCulture);
            }
        }
        
        internal static string NO_SCANNER_COM {
            get {
                return ResourceManager.GetString("NO_SCANNER_COM", resourceCulture);
            }
        }
        
        internal static string NORMAL {
            get {
                return ResourceManager.GetString("NORMAL", resourceCulture);
            }
        }
        
        internal static string NOTIFY {
            get {
                return ResourceManager.GetString("NOTIFY", resourceCulture);
            }
        }
        
        internal static string OFF {
            get {
                return ResourceManager.GetString("OFF", resourceCulture);
            }
        }
        
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        internal static string OMIT_MULTIFEED {
            get {
                return ResourceManager.GetString("OMIT_MULTIFEED", resourceCulture);
            }
        }
        
        internal static string OMIT_PATCH {
            get {
                return ResourceManager.GetString("OMIT_PATCH", resourceCulture);
            }
        }
        
        internal static string OMIT_PRINT {
            get {
                return ResourceManager.GetString("OMIT_PRINT", resourceCulture);
            }
        }
        
        internal static string OPERATOR_LOG {
            get {
                return ResourceManager.GetString("OPERATOR_LOG", resourceCulture);
            }
        }
        
        internal static string PATCH_DETECTED {
            get {
                return ResourceManager.GetString("PATCH_DETECTED", resourceCulture);
            }
        }
        
        internal static string PATCH_HEAD {
            get {
                return ResourceManager.GetString("PATCH_HEAD", resourceCulture);
            }
        }
        
        internal static string PATCH_LEVEL_1 {
            get {
                return ResourceManager.GetString("PATCH_LEVEL_1", resourceCulture);
            }
        }
        
        internal static string PATCH_LEVEL_2 {
            get {
                return ResourceManager.GetString("PATCH_LEVEL_2", resourceCulture);
            }
        }
        
        internal static string PATCH_LEVEL_4 {
            get {
                return ResourceManager.GetString("PATCH_LEVEL_4", resourceCulture);
            }
        }
        
        internal static string PATCH_LEVEL_6 {
            get {
                return ResourceManager.GetString("PATCH_LEVEL_6", resourceCulture);
            }
        }
        
        internal static string PATCH_LEVEL_T {
            get {
                return ResourceManager.GetString("PATCH_LEVEL_T", resourceCulture);
            }
        }
        
        internal static string PATCH_LEVEL3 {
            get {
                return ResourceManager.GetString("PATCH_LEVEL3", resourceCulture);
            }
        }
        
        internal static string PATCH_TEST {
            get {
                return ResourceManager.GetString("PATCH_TEST", resourceCulture);
            }
        }
        
        internal static string PATCH_TEST_MSG {
            get {
                return ResourceManager.GetString("PATCH_TEST_MSG", resourceCulture);
            }
        }
        
        internal static string PATCH_TEST_STRING_1 {
            get {
                return ResourceManager.GetString("PATCH_TEST_STRING_1", resourceCulture);
            }
        }
        
        internal static string PATCH_TYPE {
            get {
                return ResourceManager.GetString("PATCH_TYPE", resourceCulture);
            }
        }
        
        internal static string PATCHES_TOTAL {
            get {
                return ResourceManager.GetString("PATCHES_TOTAL", resourceCulture);
            }
        }
        
        internal static string PAUSE {
            get {
                return ResourceManager.GetString("PAUSE", resourceCulture);
            }
        }
        
        internal static string PLEASE_REBOOT {
            get {
                return ResourceManager.GetString("PLEASE_REBOOT", resourceCulture);
            }
        }
        
        internal static string POD_OPEN {
            get {
                return ResourceManager.GetString("POD_OPEN", resourceCulture);
            }
        }
        
        internal static string POP_HIGH {
            get {
                return ResourceManager.GetString("POP_HIGH", resourceCulture);
            }
        }
        
        internal static string POP_LOW {
            get {
                return ResourceManager.GetString("POP_LOW", resourceCulture);
            }
        }
        
        internal static string POP_UP {
            get {
                return ResourceManager.GetString("POP_UP", resourceCulture);
            }
        }
        
        internal static string POWER_CYCLE {
            get {
                return ResourceManager.GetString("POWER_CYCLE", resourceCulture);
            }
        }
        
        internal static string POWER_ON_HOURS {
            get {
                return ResourceManager.GetString("POWER_ON_HOURS", resourceCulture);
            }
        }
        
        internal static string POWER_SAVER {
            get {
                return ResourceManager.GetString("POWER_SAVER", resourceCulture);
            }
        }
        
        internal static string PRINT_OFFSET {
            get {
                return ResourceManager.GetString("PRINT_OFFSET", resourceCulture);
            }
        }
        
        internal static string PRINT_TEST {
            get {
                return ResourceManager.GetString("PRINT_TEST", resourceCulture);
            }
        }
        
        internal static string PRINT_TEST_MSG {
            get {
                return ResourceManager.GetString("PRINT_TEST_MSG", resourceCulture);
            }
        }
        
        internal static string PRINT_TEST_STRING_1 {
            get {
                return ResourceManager.GetString("PRINT_TEST_STRING_1", resourceCulture);
            }
        }
        
        internal static string PRINTER {
            get {
                return ResourceManager.GetString("PRINTER", resourceCulture);
            }
        }
        
        internal static string PRINTER_DISABLE {
            get {
                return ResourceManager.GetString("PRINTER_DISABLE", resourceCulture);
            }
        }
        
        internal static string PRINTER_INSTALLED {
            get {
                return ResourceManager.GetString("PRINTER_INSTALLED", resourceCulture);
            }
        }
        
        internal static string PRINTER_REMOVE {
            get {
                return ResourceManager.GetString("PRINTER_REMOVE", resourceCulture);
            }
        }
        
        internal static string PRINTER_SHUTDOWN {
            get {
                return ResourceManager.GetString("PRINTER_SHUTDOWN", resourceCulture);
            }
        }
        
        internal static string PRINTER_UNITS {
            get {
                return ResourceManager.GetString("PRINTER_UNITS", resourceCulture);
            }
        }
        
        internal static string PRINTER_UNITS_ENGLISH {
            get {
                return ResourceManager.GetString("PRINTER_UNITS_ENGLISH", resourceCulture);
            }
        }
        
        internal static string PRINTER_UNITS_ENGLISH_ABBREV {
            get {
                return ResourceManager.GetString("PRINTER_UNITS_ENGLISH_ABBREV", resourceCulture);
            }
        }
        
        internal static string PRINTER_UNITS_METRIC {
            get {
                return ResourceManager.GetString("PRINTER_UNITS_METRIC", resourceCulture);
            }
        }
        
        internal static string PRINTER_UNITS_METRIC_ABBREV {
            get {
                return ResourceManager.GetString("PRINTER_UNITS_METRIC_ABBREV", resourceCulture);
            }
        }
        
        internal static string REAR {
            get {
                return ResourceManager.GetString("REAR", resourceCulture);
            }
        }
        
        internal static string REBOOT {
            get {
                return ResourceManager.GetString("REBOOT", resourceCulture);
            }
        }
        
        internal static string RESTORE_DEFAULTS {
            get {
                return ResourceManager.GetString("RESTORE_DEFAULTS", resourceCulture);
            }
        }
        
        internal static string RESUME {
            get {
                return ResourceManager.GetString("RESUME", resourceCulture);
            }
        }
        
        internal static string RETRY {
            get {
                return ResourceManager.GetString("RETRY", resourceCulture);
            }
        }
        
        internal static string RUSSIAN {
            get {
                return ResourceManager.GetString("RUSSIAN", resourceCulture);
            }
        }
        
        internal static string SAVE {
            get {
                return ResourceManager.GetString("SAVE", resourceCulture);
            }
        }
        
        internal static string SCAN {
            get {
                return ResourceManager.GetString("SCAN", resourceCulture);
            }
        }
        
        internal static string SCANNER_SERIAL_NUMBER {
            get {
                return ResourceManager.GetString("SCANNER_SERIAL_NUMBER", resourceCulture);
            }
        }
        
        internal static string SCANNING {
            get {
                return ResourceManager.GetString("SCANNING", resourceCulture);
            }
        }
        
        internal static string SECOND {
            get {
                return ResourceManager.GetString("SECOND", resourceCulture);
            }
        }
        
        internal static string SECONDS {
            get {
                return ResourceManager.GetString("SECONDS", resourceCulture);
            }
        }
        
        internal static string SELECT {
            get {
                return ResourceManager.GetString("SELECT", resourceCulture);
            }
        }
        
        internal static string SELF_TEST {
            get {
                return ResourceManager.GetString("SELF_TEST", resourceCulture);
            }
        }
        
        internal static string SELF_TEST_COMPLETE {
            get {
                return ResourceManager.GetString("SELF_TEST_COMPLETE", resourceCulture);
            }
        }
        
        internal static string SELF_TEST_FAILED {
            get {
                return ResourceManager.GetString("SELF_TEST_FAILED", resourceCulture);
            }
        }
        
        internal static string SELF_TEST_START {
            get {
                return ResourceManager.GetString("SELF_TEST_START", resourceCulture);
            }
        }
        
        internal static string SELF_TEST_SUCCEEDED {
            get {
                return ResourceManager.GetString("SELF_TEST_SUCCEEDED", resourceCulture);
            }
        }
        
        internal static string SERVER_PATH {
            get {
                return ResourceManager.GetString("SERVER_PATH", resourceCulture);
            }
        }
        
        internal static string SETTINGS {
            get {
                return ResourceManager.GetString("SETTINGS", resourceCulture);
            }
        }
        
        internal static string SIMPLIFIED_CHINESE {
            get {
                return ResourceManager.GetString("SIMPLIFIED_CHINESE", resourceCulture);
            }
        }
        
        internal static string SOFTER {
            get {
                return ResourceManager.GetString("SOFTER", resourceCulture);
            }
        }
        
        internal static string SPANISH {
            get {
                return ResourceManager.GetString("SPANISH", resourceCulture);
            }
        }
        
        internal static string START {
            get {
                return ResourceManager.GetString("START", resourceCulture);
            }
        }
        
        internal static string START_IMAGE_CAL {
            get {
                return ResourceManager.GetString("START_IMAGE_CAL", resourceCulture);
            }
        }
        
        internal static string TEST {
            get {
                return ResourceManager.GetString("TEST", resourceCulture);
            }
        }
        
        internal static string TEST_STRING_1 {
            get {
                return ResourceManager.GetString("TEST_STRING_1", resourceCulture);
            }
        }
        
        internal static string TIME {
            get {
                return ResourceManager.GetString("TIME", resourceCulture);
            }
        }
        
        internal static string TIME_TO_IMG_CAL {
            get {
                return ResourceManager.GetString("TIME_TO_IMG_CAL", resourceCulture);
            }
        }
        
        internal static string TOGGLE_COUNT {
            get {
                return ResourceManager.GetString("TOGGLE_COUNT", resourceCulture);
            }
        }
        
        internal static string TONE {
            get {
                return ResourceManager.GetString("TONE", resourceCulture);
            }
        }
        
        internal static string TONES {
            get {
                return ResourceManager.GetString("TONES", resourceCulture);
            }
        }
        
        internal static string TOTAL_SCANNED_DOCUMENTS {
            get {
                return ResourceManager.GetString("TOTAL_SCANNED_DOCUMENTS", resourceCulture);
            }
        }
        
        internal static string TOUCH_INIT_FAILED {
            get {
                return ResourceManager.GetString("TOUCH_INIT_FAILED", resourceCulture);
            }
        }
        
        internal static string TOUCH_MSG {
            get {
                return ResourceManager.GetString("TOUCH_MSG", resourceCulture);
            }
        }
        
        internal static string TOUCH_OFF_TARGET {
            get {
                return ResourceManager.GetString("TOUCH_OFF_TARGET", resourceCulture);
            }
        }
        
        internal static string TOUCH_STYLUS_REQUIRED_FOR_CALIBRATION {
            get {
                return ResourceManager.GetString("TOUCH_STYLUS_REQUIRED_FOR_CALIBRATION", resourceCulture);
            }
        }
        
        internal static string TOUCH_TOO_SHORT {
            get {
                return ResourceManager.GetString("TOUCH_TOO_SHORT", resourceCulture);
            }
        }
        
        internal static string TOUCHSCREEN_CALIBRATION {
            get {
                return ResourceManager.GetString("TOUCHSCREEN_CALIBRATION", resourceCulture);
            }
        }
        
        internal static string TRADITIONAL_CHINESE {
            get {
                return ResourceManager.GetString("TRADITIONAL_CHINESE", resourceCulture);
            }
        }
        
        internal static string TRANSFER_COUNT {
            get {
                return ResourceManager.GetString("TRANSFER_COUNT", resourceCulture);
            }
        }
        
        internal static string TRANSPORT_ON_HOURS {
            get {
                return ResourceManager.GetString("TRANSPORT_ON_HOURS", resourceCulture);
            }
        }
        
        internal static string UDDS_CAL_MSG {
            get {
                return ResourceManager.GetString("UDDS_CAL_MSG", resourceCulture);
            }
        }
        
        internal static string UDDS_CALIBRATION {
            get {
                return ResourceManager.GetString("UDDS_CALIBRATION", resourceCulture);
            }
        }
        
        internal static string UDDS_CALIBRATION_TITLE {
            get {
                return ResourceManager.GetString("UDDS_CALIBRATION_TITLE", resourceCulture);
            }
        }
        
        internal static string VERSION_NUMBER {
            get {
                return ResourceManager.GetString("VERSION_NUMBER", resourceCulture);
            }
        }
        
        internal static string VERY_HIGH {
            get {
                return ResourceManager.GetString("VERY_HIGH", resourceCulture);
            }
        }
        
        internal static string VOLUME {
            get {
                return ResourceManager.GetString("VOLUME", resourceCulture);
            }
        }
        
        internal static string WARNING {
            get {
                return ResourceManager.GetString("WARNING", resourceCulture);
            }
        }
        
        internal static string WARNINGS {
            get {
                return ResourceManager.GetString("WARNINGS", resourceCulture);
            }
        }
        
        internal static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
    }
}
