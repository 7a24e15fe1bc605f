/*
 * Looks up localized strings through two static ResourceManager instances: a current-culture
 * manager that SetCulture replaces, and an English fallback. LoadStr tries the current manager,
 * then the English one. If that lookup throws, it falls back to the overload that builds a
 * temporary manager for a named language. Both static managers are assigned only by the
 * constructor, and the current one also by SetCulture.
 */
using System.Text;
using System.Resources;
using System.Reflection;


namespace WildfireOcpGui
{
    public abstract class ResourceString
    {
        public ResourceString()
        {
            // Each manager is created only if still null, so later constructions do not overwrite
            // a culture already chosen by SetCulture.
            if( m_resourceManager == null )
            {
                m_resourceManager = new ResourceManager( "WildfireOcpGui.Resources.Strings.en-US", Assembly.GetExecutingAssembly());
            }
            if (m_englishResourceManager == null)
            {
                m_englishResourceManager = new ResourceManager("WildfireOcpGui.Resources.Strings.en-US", Assembly.GetExecutingAssembly());
            }
        }

        /// <summary>
        /// load resource string using culturemanager
        /// </summary>
        /// <param name="tableStr">table entry</param>
        /// <returns></returns>
        public static string LoadStr(string tableStr)
        {
            string returnString = "";
            
            // Try first to load from the default value ResourceManager
            if (m_resourceManager != null)
            {
                // GetString returns null for a missing key, and the check below treats null the
                // same as an empty string.
                try
                {
                    returnString = m_resourceManager.GetString(tableStr);
                }
                catch (MissingManifestResourceException)
                {
                    returnString = null;
                }
            }

            // If resource string is not found then try to load from the English ResourceManager
            if (returnString == null || returnString == "")
            {
                try
                {
                    returnString = m_englishResourceManager.GetString(tableStr);
                }
                catch
                {
                    // If resource string does not exist, then output a default string
                    returnString = LoadStr(tableStr, "en-US");
                }
            }
            return returnString;
        }

        public static string LoadStr(string tableStr, string langStr)
        {
            // The base name is built by appending langStr. For example, "fr-FR" gives
            // "WildfireOcpGui.Resources.Strings.fr-FR".
            ResourceManager rm = new ResourceManager("WildfireOcpGui.Resources.Strings." + langStr, Assembly.GetExecutingAssembly());

            // Try first to load from the requested ResourceManager
            string returnString = rm.GetString(tableStr);

            // If resource string is not found then try to load from the English ResourceManager
            if (returnString == null || returnString == "")
            {
                returnString = m_englishResourceManager.GetString(tableStr);
            }
            // The temporary manager's cached resource sets are released before returning, so each
            // call loads them again.
            rm.ReleaseAllResources();
            rm = null;
            return returnString;
        }

        public static void SetCulture(string langStr)
        {
            // The old manager's cached resources are released before the replacement is built.
            if (m_resourceManager != null)
            {
                m_resourceManager.ReleaseAllResources();
                m_resourceManager = null;
            }
            m_resourceManager = new ResourceManager("WildfireOcpGui.Resources.Strings." + langStr, Assembly.GetExecutingAssembly());
        }      
        
	    /// <summary>
	    /// Release the resource manager
	    /// </summary>
	    public static void DisposeResources()
	    {
            // After this runs, LoadStr skips the current-culture step and uses the English
            // fallback until SetCulture is called again.
            if(m_resourceManager != null)
            {
                m_resourceManager.ReleaseAllResources();
                m_resourceManager = null;
            }
	    }
	    private static ResourceManager m_resourceManager = null;
        private static ResourceManager m_englishResourceManager = null;
    }
}
