/*
 * Exposes the French operator-panel texts as static string properties, each of which looks up the
 * resource whose key equals its own name. Every property goes through one ResourceManager, created
 * on first use and bound to the embedded base name WildfireOcpGui.Resources.Strings.fr-FR in this
 * class's assembly. Each lookup also passes the shared resourceCulture to GetString. When that
 * culture is null, the manager uses the reading thread's CurrentUICulture and falls back through
 * parent cultures to the neutral set. No text is cached per property, so a change to Culture
 * applies to every later read across the program.
 */
namespace WildfireOcpGui.Resources.Strings {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class fr_FR {
        
        /// <summary>
        /// Holds the one manager shared by all properties. It stays null until ResourceManager is
        /// first read and is never reset after that, so the base name and assembly stay fixed for
        /// the life of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture override passed to every GetString call and shared by all properties. Its
        /// default of null makes each lookup use the reading thread's CurrentUICulture, so two
        /// threads with different UI cultures can get different texts from the same property.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Has an empty body and isn't needed by any member, since every lookup is static. The
        /// attribute only silences the code-analysis rule about uncalled private code.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal fr_FR() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // Builds the manager on the first read only, and every string property below reaches
            // the resources through this getter.
            get {
                // ReferenceEquals compares references directly, so no equality operator on
                // ResourceManager can change the outcome of this first-use test.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name is the embedded resource name without its .resources suffix,
                    // so the neutral set comes from
                    // WildfireOcpGui.Resources.Strings.fr-FR.resources in this assembly. For a
                    // culture such as de-DE, the manager first probes satellite assemblies under
                    // that same base name before falling back. If no set can be found at all, the
                    // first GetString throws MissingManifestResourceException instead of returning
                    // null.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WildfireOcpGui.Resources.Strings.fr-FR", typeof(fr_FR).Assembly);
                    // Assigned through a local, so the field only ever holds a fully constructed
                    // manager. Once it is set, the null check above is skipped on every later
                    // read.
                    resourceMan = temp;
                }
                // Returns the same instance every time. The manager's per-culture resource-set
                // cache, filled on the first lookup for a culture, therefore serves all the string
                // properties.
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
                // Returns null unless a caller has assigned a culture, and null means the thread's
                // UI culture decides.
                return resourceCulture;
            }
            set {
                // Takes effect at once for every property, because none of them caches its text.
                // Strings already copied into controls keep the old wording until they are read
                // again. Assigning null returns to CurrentUICulture. For example, with de-DE set,
                // a read of BATCH probes de-DE, then de, then the neutral French set.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Worked lookup: with Culture null and the thread's UI culture set to fr-FR, reading BATCH
        /// probes fr-FR, then fr, then the neutral set in the main assembly. The first set holding
        /// the key BATCH supplies the returned text.
        /// </summary>
        internal static string BATCH {
            get {
                // GetString matches keys case-sensitively by default, so the literal must equal
                // the resource name exactly. A key absent from every probed set yields null rather
                // than an exception.
                return ResourceManager.GetString("BATCH", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every property here, it fetches the text anew on each read, so repeated reads
        /// reflect the current Culture.
        /// </summary>
        internal static string BATCH_COMPLETE {
            get {
                return ResourceManager.GetString("BATCH_COMPLETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// BATCH_COUNT and BATCH_COUNTER are separate keys with separate entries; the trailing
        /// letters make them distinct lookups.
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
        /// The language-name properties are read from the same table as every other text. Each name
        /// therefore appears as the resource set for the active culture spells it, not in the
        /// language it names.
        /// </summary>
        internal static string BRAZIL_PORTUGUESE {
            get {
                return ResourceManager.GetString("BRAZIL_PORTUGUESE", resourceCulture);
            }
        }
        
        /// <summary>
        /// BUTTON_CLICK and BUTTON_PRESS are independent entries, and nothing in this class links
        /// one to the other.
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
        /// CAL_FAILED, CAL_RESTART and CAL_SUCCEEDED are separate keys. Choosing among them by
        /// outcome is left to the caller, since this class keeps no state besides the culture.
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
        /// CALIBRATION is its own key, distinct from the IMAGE_, MECH_, UDDS_ and TOUCHSCREEN_
        /// calibration entries; each returns only its own text.
        /// </summary>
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
        
        /// <summary>
        /// The key keeps the IA spelling exactly. Renaming the property without also renaming the
        /// resource entry makes this lookup return null.
        /// </summary>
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
        
        /// <summary>
        /// CHORD_DOWN through CHORD_SYNTH_UP each map to exactly one entry. Because the key is a
        /// literal string, adding another sound needs both a resource entry and a matching
        /// property.
        /// </summary>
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
        
        /// <summary>
        /// CLEAR and CLEAR_PATH are different keys, so editing one entry leaves the other's text
        /// unchanged.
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
        /// CLOSE, CLOSE_MANUALLY and CLOSE_WARNINGS resolve independently, and a missing entry for
        /// one doesn't affect the others.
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
        /// COUNT_ONLY_MODE, COUNT_ONLY_MSG, COUNT_ONLY_STRING_1 and COUNT_ONLY_TEST share a prefix,
        /// but each lookup uses its full name as the key.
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
        /// The numeric suffix is part of the key. No property builds a key from a number, so each
        /// numbered text needs its own property.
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
        
        /// <summary>
        /// Returns whatever text the active set holds. If the entry were absent from every set, a
        /// caller showing this in an error path would receive null.
        /// </summary>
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
        
        /// <summary>
        /// DING, DING_FLAT and DING_THREE are three distinct lookups, and their texts don't depend
        /// on one another.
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
        /// DISABLE and DISABLED, like ENABLE and ENABLED, are separate keys, so a caller must pick
        /// the verb or the state form itself.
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
        
        internal static string DO_NOT_SHOW {
            get {
                return ResourceManager.GetString("DO_NOT_SHOW", resourceCulture);
            }
        }
        
        /// <summary>
        /// DOCUMENT_COUNT, DOCUMENT_JAM and DOCUMENT_MULTI_FEED each resolve through the same
        /// shared manager and culture as every other property.
        /// </summary>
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
        
        /// <summary>
        /// DOWNLOAD_COMPLETE, DOWNLOAD_FAILED and DOWNLOAD_SUCCESS are separate entries, and this
        /// class does nothing to choose among them.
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
        /// Read from this table like the other language names, so its wording follows the active
        /// resource set.
        /// </summary>
        internal static string DUTCH {
            get {
                return ResourceManager.GetString("DUTCH", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct from ENABLED. Swapping the two at a call site changes the text shown, but no
        /// lookup fails.
        /// </summary>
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
        
        /// <summary>
        /// The key ENERGY_STAR is looked up as written, underscore included.
        /// </summary>
        internal static string ENERGY_STAR {
            get {
                return ResourceManager.GetString("ENERGY_STAR", resourceCulture);
            }
        }
        
        /// <summary>
        /// ENGLISH and PRINTER_UNITS_ENGLISH are unrelated keys. Changing the language-name entry
        /// doesn't change the unit label.
        /// </summary>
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
        
        /// <summary>
        /// EVENT, EVENT_CODE and EVENT_DESCRIPTION are three entries that a log view can read
        /// separately, each by its exact name.
        /// </summary>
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
        /// FIRMWARE_VERSION and VERSION_NUMBER are separate keys with independent texts.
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
        
        internal static string FRAGILE_FEED_MODE {
            get {
                return ResourceManager.GetString("FRAGILE_FEED_MODE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Read from this table like the other language names; its text is the entry for the key
        /// FRENCH in whichever set the probe reaches first.
        /// </summary>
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
        
        /// <summary>
        /// The key keeps the IA spelling as is, separate from IA_LEVEL and the numbered IA levels.
        /// </summary>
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
        
        /// <summary>
        /// IA_LEVEL_1 through IA_LEVEL_3 are fixed keys. Mapping a level number to its text is a
        /// caller's switch, because no property takes an index.
        /// </summary>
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
        /// IMAGE_ADDRESS, IMAGE_ADDRESS_MODE and LAST_IMAGE_ADDRESS are distinct lookups with no
        /// shared entry.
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
        /// IMAGE_CAL_MSG, IMAGE_CALIBRATION and IMAGE_CALIBRATION_TITLE are separate keys, so a
        /// title and its body text can differ.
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
        /// INFO_GMT_CLOCK and INFO_LOCAL_CLOCK each return only a label. Any clock value shown
        /// beside them comes from elsewhere.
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
        
        internal static string INIT_FAILED_MSG {
            get {
                return ResourceManager.GetString("INIT_FAILED_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        /// INIT_MESSAGE_1 and INIT_MESSAGE_2 are separate numbered keys, read one at a time.
        /// </summary>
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
        
        /// <summary>
        /// LAMP_READY and LAMPS_READY differ by one letter and are separate keys, so a typo at a
        /// call site selects the other text silently.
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
        /// LOUDER and SOFTER are independent entries; this class holds no volume value.
        /// </summary>
        internal static string LOUDER {
            get {
                return ResourceManager.GetString("LOUDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// LOW, MEDIUM, HIGH and VERY_HIGH are fixed keys. Mapping a setting to one of them is a
        /// caller's job.
        /// </summary>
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
        /// MECH_CAL_MSG and MECH_CALIBRATION are read by their exact names, separately from the
        /// other calibration texts.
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
        
        internal static string MESSAGE_LOG {
            get {
                return ResourceManager.GetString("MESSAGE_LOG", resourceCulture);
            }
        }
        
        /// <summary>
        /// MESSAGE_LOG_CLEAR is distinct from MESSAGE_LOG and from CLEAR, so each can be worded on
        /// its own.
        /// </summary>
        internal static string MESSAGE_LOG_CLEAR {
            get {
                return ResourceManager.GetString("MESSAGE_LOG_CLEAR", resourceCulture);
            }
        }
        
        /// <summary>
        /// MINUTE and MINUTES are separate keys. This class does no count-based choice, so for a
        /// count such as 1 versus 5 the caller must pick the property.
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
        
        /// <summary>
        /// NO, like YES, OK and CANCEL, is a short key that is matched case-sensitively against the
        /// resource name.
        /// </summary>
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
        /// The key NO_SCANNER_COM is used exactly as spelled.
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
        /// OFF is a single fixed text, and nothing here pairs it with an on state.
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
        
        /// <summary>
        /// OMIT_MULTIFEED, OMIT_PATCH and OMIT_PRINT each resolve their own entry through the
        /// shared manager.
        /// </summary>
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
        
        /// <summary>
        /// The numbered patch-level keys here are exactly 1, 2, 3, 4, 6 and T. A caller mapping a
        /// level to text can only reach these.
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
        /// This key has no underscore before the digit, unlike its neighbours. The literal must
        /// stay PATCH_LEVEL3, or the lookup returns null.
        /// </summary>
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
        
        /// <summary>
        /// PATCH_TEST, PATCH_TEST_MSG and PATCH_TEST_STRING_1 are separate entries, with the suffix
        /// forming part of the key.
        /// </summary>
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
        
        /// <summary>
        /// POD_OPEN is looked up like any other key. The property reports no device state, only the
        /// text.
        /// </summary>
        internal static string POD_OPEN {
            get {
                return ResourceManager.GetString("POD_OPEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// POP_HIGH, POP_LOW and POP_UP are three distinct sound-name entries.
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
        
        /// <summary>
        /// Returns only the label text. Any offset value and its unit label come from separate
        /// reads.
        /// </summary>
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
        
        /// <summary>
        /// PRINT_TEST_STRING_1 is a separate key from PRINT_TEST and PRINT_TEST_MSG.
        /// </summary>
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
        
        /// <summary>
        /// PRINTER_UNITS_ENGLISH and PRINTER_UNITS_ENGLISH_ABBREV are separate entries, so full and
        /// short labels can be worded independently.
        /// </summary>
        internal static string PRINTER_UNITS_ENGLISH {
            get {
                return ResourceManager.GetString("PRINTER_UNITS_ENGLISH", resourceCulture);
            }
        }
        
        /// <summary>
        /// The short form is its own key, not derived from the full label. Editing one entry leaves
        /// the other unchanged.
        /// </summary>
        internal static string PRINTER_UNITS_ENGLISH_ABBREV {
            get {
                return ResourceManager.GetString("PRINTER_UNITS_ENGLISH_ABBREV", resourceCulture);
            }
        }
        
        /// <summary>
        /// PRINTER_UNITS_METRIC and its _ABBREV partner mirror the English pair. Each is read by
        /// its exact name.
        /// </summary>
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
        
        /// <summary>
        /// REBOOT, PLEASE_REBOOT and POWER_CYCLE are three independent entries.
        /// </summary>
        internal static string REBOOT {
            get {
                return ResourceManager.GetString("REBOOT", resourceCulture);
            }
        }
        
        /// <summary>
        /// RESTORE_DEFAULTS is a different key from DEFAULTS, so each can carry its own text.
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
        
        /// <summary>
        /// SECOND and SECONDS are separate keys. The singular or plural choice rests with the
        /// caller, as with MINUTE and MINUTES.
        /// </summary>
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
        /// SELF_TEST, SELF_TEST_COMPLETE, SELF_TEST_FAILED, SELF_TEST_START and SELF_TEST_SUCCEEDED
        /// are each read by their full name, and nothing here sequences them.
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
        /// SIMPLIFIED_CHINESE and TRADITIONAL_CHINESE are separate keys with separate entries.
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
        
        internal static string START_IMAGE_CAL {
            get {
                return ResourceManager.GetString("START_IMAGE_CAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// TEST and TEST_STRING_1 are unrelated lookups that happen to share a prefix.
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
        /// The key keeps IMG in its spelling, unlike IMAGE_CALIBRATION, so the literal must stay
        /// exactly as written.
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
        /// TONE and TONES are separate entries; this class does no plural selection.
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
        /// TOUCH_INIT_FAILED, TOUCH_MSG, TOUCH_OFF_TARGET and TOUCH_TOO_SHORT each resolve
        /// independently through the shared culture.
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
        
        /// <summary>
        /// The longest key here is still matched whole and case-sensitively. A shortened resource
        /// name would not match it.
        /// </summary>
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
        /// UDDS_CAL_MSG, UDDS_CALIBRATION and UDDS_CALIBRATION_TITLE are three keys that keep the
        /// UDDS spelling exactly.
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
        /// WARNING and WARNINGS are separate keys, and so is CLOSE_WARNINGS.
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
        /// Like every property here, YES returns null if no probed set holds its key. It throws
        /// only when no resource set for the base name can be found.
        /// </summary>
        internal static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
    }
}
