/*
 * Lazily creates one shared loader holding a ResourceManager for this assembly's strings table and
 * resolves names through it. Every GetString overload funnels into the culture-and-args form,
 * which can also format the result.
 */
using System;
using System.Globalization;
using System.Resources;

namespace Infragistics.WebUI.Shared
{
    internal sealed class SR
    {
        #region Constructors
        private SR()
        {
            string baseName = "Infragistics.WebUI.Shared.strings";

            resources = new System.Resources.ResourceManager(baseName, this.GetType().Assembly);
        }
        #endregion //Constructors

        #region GetLoader
        private static SR GetLoader()
        {
            // Double-checked locking: the outer test skips the lock once the loader exists, and
            // the inner test stops two threads that both passed the outer test from creating two
            // loaders.
            if (loader == null) 
            {
                lock (typeof(SR)) 
                {
                    if (loader == null)
                        loader = new SR();
                }
            }
            return loader;
        }
        #endregion //GetLoader

        #region GetString
        public static string GetString(string name)
        {
            return GetString(null, name);
        }
        public static string GetString(string name, params object[] args)
        {
            return GetString(null, name, args);
        }
        public static string GetString(CultureInfo culture, string name)
        {
            return GetString(culture, name, null);
        }

        public static string GetString(CultureInfo culture, string name, params object[] args)
        {
            SR sys = GetLoader();
            if (sys == null)
                return null;

            // A null culture makes the ResourceManager use the current UI culture.
            string res = sys.resources.GetString(name, culture);

            // Formatting runs only when arguments are given, so overloads without arguments return
            // the resource text unchanged, braces included.
            if (args != null && args.Length > 0)
                return String.Format(res, args);
            else
                return res;
        }
        #endregion //GetString

        #region Vars
        static SR loader = null;
        private System.Resources.ResourceManager resources = null;
        #endregion // Vars

    }
}
