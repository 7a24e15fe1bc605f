/*
 * Maps each named text to a lookup in one embedded string table and returns the translated value
 * on demand. Every static property passes its own name, as a fixed key, to a single shared
 * ResourceManager. That manager is created on first use and then reused, together with an optional
 * culture that callers may set once for the whole class. When that culture is left null, each
 * lookup follows the calling thread's current UI culture, so the same property can return
 * different text on different threads. No text is stored in the class itself, and a key absent
 * from every fallback culture comes back as null.
 */
namespace WildfireOcpGui.Resources.Strings {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class nl_NL {
        /// <summary>
        /// Stays null until the first read of ResourceManager and is never cleared afterwards, so
        /// every later lookup shares one instance and whatever resource sets it has already loaded
        /// and cached.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Starts out null and changes only through the Culture setter; being static, one
        /// assignment applies to every property of this class on every thread at once.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The body is empty and every member is static, so lookups never need an instance and an
        /// instance would hold nothing.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal nl_NL() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // Builds the manager lazily, so nothing is read from the assembly until the first
            // string is requested; the first property read therefore does more work than the ones
            // after it.
            get {
                // Runs on every read, but only the very first read finds null and reaches the
                // construction step.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded table exactly, namespace prefix and
                    // nl-NL suffix included. The manager adds the culture name and .resources when
                    // it searches the main assembly and its satellites. A wrong name does not fail
                    // here; it surfaces at the first GetString call as
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WildfireOcpGui.Resources.Strings.nl-NL", typeof(nl_NL).Assembly);
                    // Goes through a local, so the field only ever receives a manager whose
                    // constructor has already returned.
                    resourceMan = temp;
                }
                // Callers may also use this instance directly for keys that have no property
                // below; the same null-on-missing behavior then applies.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Gives back whatever was last assigned, or null if nothing was, and null means each
            // lookup follows the calling thread's CurrentUICulture instead of a fixed culture.
            get {
                return resourceCulture;
            }
            // Accepts any CultureInfo, null included, without a check. The very next property read
            // uses it, but text that callers fetched earlier is not refreshed.
            set {
                // Example: after Culture is set to new CultureInfo("de-DE"), a read of BATCH
                // searches de-DE, then de, then the neutral table in the main assembly, and only
                // after all three miss does it return null.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Every property below repeats one pattern: the key handed to GetString is the property's
        /// own name, spelled identically, and matching is case-sensitive by default, so BATCH and
        /// Batch would be different keys.
        /// </summary>
        internal static string BATCH {
            // Nothing is cached at this level; each read performs a fresh lookup, which is what
            // lets a change to Culture take effect on the next access.
            get {
                // GetString returns null when the key is absent from the chosen culture and all
                // its parents, and throws InvalidOperationException if the entry exists but holds
                // something other than a string.
                return ResourceManager.GetString("BATCH", resourceCulture);
            }
        }
        
        /// <summary>
        /// Related to BATCH and BATCH_COUNT only by name; nothing here combines these entries, so
        /// any joining of texts happens in the caller.
        /// </summary>
        internal static string BATCH_COMPLETE {
            get {
                return ResourceManager.GetString("BATCH_COMPLETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// BATCH_COUNT and BATCH_COUNTER differ only by a suffix; swapping them still compiles and
        /// quietly returns the other entry's text.
        /// </summary>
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
        
        /// <summary>
        /// The language-name entries here and further down (DUTCH, ENGLISH, FRENCH, GERMAN and
        /// others) resolve through the same culture as every other text. Reading one of them never
        /// changes Culture, since this class never assigns it itself.
        /// </summary>
        internal static string BRAZIL_PORTUGUESE {
            get {
                return ResourceManager.GetString("BRAZIL_PORTUGUESE", resourceCulture);
            }
        }
        
        /// <summary>
        /// BUTTON_CLICK and BUTTON_PRESS resolve independently; an entry for one never fills in for
        /// the other when that one is missing.
        /// </summary>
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
        
        /// <summary>
        /// CAL_FAILED, CAL_RESTART and CAL_SUCCEEDED share a prefix but no code; a missing entry
        /// for any one of them yields null for that property alone.
        /// </summary>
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
        
        /// <summary>
        /// Plain CALIBRATION is its own key, separate from the IMAGE_, MECH_, UDDS_ and
        /// TOUCHSCREEN_ calibration entries below; none of those falls back to it.
        /// </summary>
        internal static string CALIBRATION {
            get {
                return ResourceManager.GetString("CALIBRATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// Short words such as CANCEL, OK, YES, NO and CLOSE are handled like any other key; a null
        /// result is returned unchanged and no default text is substituted.
        /// </summary>
        internal static string CANCEL {
            get {
                return ResourceManager.GetString("CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Grouped with IA_FIXED and the IA_LEVEL entries only by its name; the lookup treats it as
        /// an unrelated key.
        /// </summary>
        internal static string CHANGE_IA_WARNING {
            get {
                return ResourceManager.GetString("CHANGE_IA_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        /// CHIMES and the CHORD_, DING, POP_ and CLICKS entries are plain strings; this class plays
        /// nothing and holds no mapping from a text to a sound.
        /// </summary>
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
        
        /// <summary>
        /// CHORD_SYNTH has two variants right after it, CHORD_SYNTH_LOW and CHORD_SYNTH_UP.
        /// GetString does no prefix matching, so each of the three needs its own entry.
        /// </summary>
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
        
        /// <summary>
        /// CLEAR and CLEAR_PATH are independent keys; a read of CLEAR_PATH never returns CLEAR's
        /// text, even when its own entry is absent.
        /// </summary>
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
        
        /// <summary>
        /// CLOSE_MANUALLY and CLOSE_WARNINGS are read on their own, not built from CLOSE plus a
        /// suffix.
        /// </summary>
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
        
        /// <summary>
        /// The COUNT_ONLY_ group (MODE, MSG, STRING_1, TEST) follows the same layout as the
        /// PATCH_TEST and PRINT_TEST groups below, and each of its keys is fetched separately.
        /// </summary>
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
        
        /// <summary>
        /// No property here reads a _2 key for this group; any further numbered text has to be
        /// fetched through ResourceManager by name.
        /// </summary>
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
        
        /// <summary>
        /// DATE and TIME are labels only. Culture selects which table is searched and does not
        /// change the thread's CurrentCulture, so date and number formatting elsewhere is
        /// unaffected.
        /// </summary>
        internal static string DATE {
            get {
                return ResourceManager.GetString("DATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// DEFAULTS and RESTORE_DEFAULTS further down are separate entries; neither one is derived
        /// from the other.
        /// </summary>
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
        
        /// <summary>
        /// DING_FLAT and DING_THREE carry their own keys rather than modifiers applied to DING.
        /// </summary>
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
        
        /// <summary>
        /// Verb and state forms are separate keys, DISABLE and DISABLED here and ENABLE and ENABLED
        /// below, so their translations can differ; nothing here derives one form from the other.
        /// </summary>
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
        
        /// <summary>
        /// Read like every other key; whether the caller honors the choice it labels is outside
        /// this class.
        /// </summary>
        internal static string DO_NOT_SHOW {
            get {
                return ResourceManager.GetString("DO_NOT_SHOW", resourceCulture);
            }
        }
        
        /// <summary>
        /// DOCUMENT_COUNT and TOTAL_SCANNED_DOCUMENTS near the end are distinct keys; this class
        /// supplies no count value, only the label text.
        /// </summary>
        internal static string DOCUMENT_COUNT {
            get {
                return ResourceManager.GetString("DOCUMENT_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// DOCUMENT_JAM and the shorter JAM below are independent entries; a missing DOCUMENT_JAM
        /// returns null, not JAM's text.
        /// </summary>
        internal static string DOCUMENT_JAM {
            get {
                return ResourceManager.GetString("DOCUMENT_JAM", resourceCulture);
            }
        }
        
        /// <summary>
        /// Spelled with an underscore, unlike MULTIFEED and OMIT_MULTIFEED; since the key follows
        /// the property name exactly, the two spellings are different entries.
        /// </summary>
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
        
        /// <summary>
        /// The three download results, COMPLETE, FAILED and SUCCESS, and the two in-progress texts,
        /// DOWNLOADING and DOWNLOADING_WAIT, are five separate lookups with no shared state between
        /// them.
        /// </summary>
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
        
        /// <summary>
        /// Resolved through Culture like any other text, even though the base name ends in nl-NL.
        /// The base name picks the embedded table family, while the culture picks which translation
        /// inside it is used.
        /// </summary>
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
        
        /// <summary>
        /// END_BATCH and END_JOB are unrelated keys despite the shared prefix.
        /// </summary>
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
        
        /// <summary>
        /// ERROR, EXCLAMATION, INFORMATION and WARNING are texts only; they carry no icon or
        /// severity value, and this class provides no such mapping.
        /// </summary>
        internal static string ERROR {
            get {
                return ResourceManager.GetString("ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// EVENT, EVENT_CODE and EVENT_DESCRIPTION are three lookups; nothing ties a code to a
        /// description here.
        /// </summary>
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
        
        /// <summary>
        /// FIRMWARE_VERSION and VERSION_NUMBER are separate labels; neither reads an actual version
        /// from the device or the assembly.
        /// </summary>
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
        
        /// <summary>
        /// Returns label text only; no mode state is read or changed by this getter.
        /// </summary>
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
        
        /// <summary>
        /// FRONT and REAR are a pair by meaning only; each one is fetched on its own.
        /// </summary>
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
        
        /// <summary>
        /// HIGH, LOW, MEDIUM, NORMAL and VERY_HIGH are spread out alphabetically rather than by
        /// level. Property order has no effect on lookup.
        /// </summary>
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
        
        /// <summary>
        /// IA_LEVEL and IA_LEVEL_1 through IA_LEVEL_3 are four distinct keys. Because these
        /// properties take no argument, code that picks a level by number must build the key
        /// itself, for level 2 "IA_LEVEL_" + 2 giving IA_LEVEL_2, and call ResourceManager
        /// directly.
        /// </summary>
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
        
        /// <summary>
        /// IMAGE_ADDRESS, IMAGE_ADDRESS_MODE and LAST_IMAGE_ADDRESS are labels; no address value
        /// passes through this class.
        /// </summary>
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
        
        /// <summary>
        /// IMAGE_CAL_MSG, IMAGE_CALIBRATION and IMAGE_CALIBRATION_TITLE have the same layout as the
        /// UDDS_ group near the end, so the two calibration screens each draw three independent
        /// texts.
        /// </summary>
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
        
        /// <summary>
        /// INFO_GMT_CLOCK and INFO_LOCAL_CLOCK are labels only; no clock is read and no time-zone
        /// conversion happens here.
        /// </summary>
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
        
        /// <summary>
        /// INIT_FAILED_MSG ends in _MSG, while INIT_MESSAGE_1 and INIT_MESSAGE_2 spell out
        /// _MESSAGE_; the keys must keep these exact spellings.
        /// </summary>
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
        
        /// <summary>
        /// INITIALIZED is a separate key from the INIT_ entries above it.
        /// </summary>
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
        
        /// <summary>
        /// LAMP_READY and LAMPS_READY differ by one letter and are separate entries. Picking the
        /// wrong one still compiles and returns the other text, or null if that entry is missing.
        /// </summary>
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
        
        /// <summary>
        /// LAMPS_ON_HOURS, POWER_ON_HOURS and TRANSPORT_ON_HOURS are label texts; no hour values
        /// are read or stored here.
        /// </summary>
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
        
        /// <summary>
        /// LOUDER, SOFTER and VOLUME are plain labels; no volume level is kept in this class.
        /// </summary>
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
        
        /// <summary>
        /// Unlike the IMAGE_ and UDDS_ groups, this group has no _TITLE property; only MECH_CAL_MSG
        /// and MECH_CALIBRATION are read.
        /// </summary>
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
        
        /// <summary>
        /// MESSAGE_LOG, MESSAGE_LOG_CLEAR and OPERATOR_LOG hold label text; none of them touches a
        /// log.
        /// </summary>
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
        
        /// <summary>
        /// Singular and plural are separate keys, here and in SECOND and SECONDS. Nothing in this
        /// class picks one by count, so for a count of 1 versus 2 the caller must choose MINUTE or
        /// MINUTES itself.
        /// </summary>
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
        
        /// <summary>
        /// Returns message text only; no check of a scanner connection happens in this getter.
        /// </summary>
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
        
        /// <summary>
        /// OFF has no ON counterpart among these properties; any such text would have to be fetched
        /// through ResourceManager by key.
        /// </summary>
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
        
        /// <summary>
        /// OMIT_PATCH and OMIT_PRINT sit beside OMIT_MULTIFEED with the same prefix, but each is
        /// its own entry.
        /// </summary>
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
        
        /// <summary>
        /// PATCH_LEVEL_ entries exist for 1, 2, 4, 6 and T, while level 3 is spelled PATCH_LEVEL3
        /// without the underscore. A key built as "PATCH_LEVEL_" + 3 is therefore not the key this
        /// class reads.
        /// </summary>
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
        
        /// <summary>
        /// The key is PATCH_LEVEL3 exactly, the same as the property name. Renaming only the
        /// property leaves the lookup unchanged, but changing only the string makes the getter look
        /// for a different entry.
        /// </summary>
        internal static string PATCH_LEVEL3 {
            get {
                return ResourceManager.GetString("PATCH_LEVEL3", resourceCulture);
            }
        }
        
        /// <summary>
        /// PATCH_TEST, PATCH_TEST_MSG and PATCH_TEST_STRING_1 are fetched separately, in the same
        /// layout as the COUNT_ONLY_ and PRINT_TEST groups.
        /// </summary>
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
        
        /// <summary>
        /// Plural PATCHES_ prefix, unlike every other PATCH_ key; the spelling has to match the
        /// table entry exactly.
        /// </summary>
        internal static string PATCHES_TOTAL {
            get {
                return ResourceManager.GetString("PATCHES_TOTAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// PAUSE and RESUME are independent lookups; nothing here tracks which one applies.
        /// </summary>
        internal static string PAUSE {
            get {
                return ResourceManager.GetString("PAUSE", resourceCulture);
            }
        }
        
        /// <summary>
        /// PLEASE_REBOOT, REBOOT and POWER_CYCLE only return text; this class triggers no restart.
        /// </summary>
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
        
        /// <summary>
        /// POP_HIGH, POP_LOW and POP_UP are three keys with no shared lookup logic.
        /// </summary>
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
        
        /// <summary>
        /// PRINTER and its suffixed keys DISABLE, INSTALLED, REMOVE and SHUTDOWN are each looked up
        /// by full name; none falls back to PRINTER.
        /// </summary>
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
        
        /// <summary>
        /// Each unit system has a full key and an _ABBREV key. Choosing between English and metric,
        /// and between full and short, is left to the caller, since none of these properties takes
        /// an argument.
        /// </summary>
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
        
        /// <summary>
        /// Counterpart by meaning to FRONT above; the two are not linked in code.
        /// </summary>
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
        
        /// <summary>
        /// A label only; reading it restores nothing and leaves Culture as it was.
        /// </summary>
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
        
        /// <summary>
        /// SCAN and SCANNING are separate entries; nothing conjugates one into the other.
        /// </summary>
        internal static string SCAN {
            get {
                return ResourceManager.GetString("SCAN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label only; no serial number is read from the scanner here.
        /// </summary>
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
        
        /// <summary>
        /// SELF_TEST and its START, COMPLETE, FAILED and SUCCEEDED variants are five independent
        /// lookups; a missing one returns null on its own.
        /// </summary>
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
        
        /// <summary>
        /// SIMPLIFIED_CHINESE and TRADITIONAL_CHINESE are far apart alphabetically but are two
        /// separate keys; neither affects which culture is searched.
        /// </summary>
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
        
        /// <summary>
        /// A separate key from START; it is not START combined with another entry.
        /// </summary>
        internal static string START_IMAGE_CAL {
            get {
                return ResourceManager.GetString("START_IMAGE_CAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// TEST and TEST_STRING_1 are unrelated to the PATCH_TEST and PRINT_TEST entries, which
        /// carry their own keys.
        /// </summary>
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
        
        /// <summary>
        /// The key uses IMG rather than the IMAGE spelling of the other calibration entries; it
        /// must stay exactly as written for the lookup to find its entry.
        /// </summary>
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
        
        /// <summary>
        /// TONE and TONES are a singular and plural pair, chosen by the caller like MINUTE and
        /// MINUTES.
        /// </summary>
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
        
        /// <summary>
        /// The TOUCH_ entries (INIT_FAILED, MSG, OFF_TARGET, STYLUS_REQUIRED_FOR_CALIBRATION,
        /// TOO_SHORT) are message texts only; no touch input is examined here.
        /// </summary>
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
        
        /// <summary>
        /// UDDS_CAL_MSG, UDDS_CALIBRATION and UDDS_CALIBRATION_TITLE follow the IMAGE_ group's
        /// three-key layout.
        /// </summary>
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
        
        /// <summary>
        /// WARNING and WARNINGS are separate keys, and CLOSE_WARNINGS above is a third; none is
        /// derived from another.
        /// </summary>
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
        
        /// <summary>
        /// Last of the lookups. Adding a text needs an entry under the new key in the neutral
        /// table, so every culture has a fallback, plus a property here whose name equals that key.
        /// </summary>
        internal static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
    }
}
