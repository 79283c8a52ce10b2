using Microsoft.Win32;
using System;
using System.Diagnostics;

namespace selsanex.NavObjectEditor
{
    /// <summary>
    /// Works under the current user's Run key, so autostart applies only to this user.
    /// </summary>
    public static class RegistryManager
    {
        private const string runKey = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";
        private const string appName = "NavObjectEditor";

        //
        // Summary:
        //     This method sets the Windows to run this app on every Windows Start event
        public static void SetAutoStart()
        {
            // An existing entry is left as it is, even if it holds a different path. The check
            // runs before the key is opened here, as it opens and closes the same key itself.
            if (!IsAutoStartEnabled())
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(runKey, true))
                {
                    // Set NavObjectEditor on Registry Software\\Microsoft\\Windows\\CurrentVersion\\Run key
                    try
                    {
                        // Stores the full path of the running executable, so the entry points to the
                        // old location if the program is moved.
                        key.SetValue(appName, Process.GetCurrentProcess().MainModule.FileName);
                    }
                    catch (Exception ex)
                    {                
                        
                    }
                }
            }
        }

        //
        // Summary:
        //     This method check whether the Windows autostart of theaP is enabled or not
        public static bool IsAutoStartEnabled()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(runKey, true))
            {
                if (key == null)
                {
                    //key not exist !                
                    return false;
                }

                // Only checks that the value exists, not which path it holds.
                return key.GetValue(appName) != null;
            }
        }

        //
        // Summary:
        //     This method clear the Autostart key from registry to do NOT run this app on
        //     Windows Start
        public static void UnSetAutoStart()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(runKey, true))
            {
                // remove NavObjectEditor key from Registry Software\\Microsoft\\Windows\\CurrentVersion\\Run key
                try
                {
                    // With throwOnMissingValue false, removing an entry that is not set raises no
                    // error.
                    key.DeleteValue(appName, false);
                }
                catch (Exception ex)
                {   
                }
            }
        }
    }
}
