using System;
using System.Configuration;
using System.Reflection;

namespace BelraRia.Common
{
	public class ConfigSettings
	{
		public static string ReadSetting(string key)
		{
			KeyValueConfigurationElement setting = Open().AppSettings.Settings[key];
			return setting == null ? string.Empty : setting.Value;
		}
		
		public static void WriteSetting(string key, string value)
		{
			Configuration config = Open();
			config.AppSettings.Settings.Remove(key);
			config.AppSettings.Settings.Add(key, value);
			config.Save(ConfigurationSaveMode.Modified);
		}
		
		//the program's own BriteVo.exe.config, read anew each time so that a saved value is seen at once
		private static Configuration Open()
		{
			return ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
		}
	}
}
