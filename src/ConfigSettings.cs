using System.Configuration;
using System.Reflection;

namespace RestoreDB
{
    public static class ConfigSettings
    {
        /// <summary>
        /// Saves an appSettings key in the program's own config file, adding it when absent. The
        /// saved value is what ConfigurationManager.AppSettings returns from then on, in this run
        /// too.
        /// </summary>
        public static void WriteSetting(string key, string value)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove(key);
            config.AppSettings.Settings.Add(key, value);
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
            // Under Mono, RefreshSection does nothing and the configuration system keeps the file
            // as it was first read; dropping that copy makes the next read load the saved file.
            object configSystem = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);
            configSystem?.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(configSystem, null);
        }
    }
}
