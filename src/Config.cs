/*
 * Reads and writes the program's stored settings through ConfigSettings, turning each stored
 * string into a typed value. Every reader wraps the lookup in a try and falls back to a fixed
 * default (false, empty string, 60000, 100 or 0) on any failure, so callers never see parse
 * errors; UpdaterUrl is the one reader without this guard and lets failures through. The password
 * is encrypted on save and decrypted on read with one shared key. ProxyCredentials combines the
 * manual-proxy flag with the stored user name, password and domain.
 */
using System;
using System.Globalization;
using System.Net;
using BelraRia.Common;

namespace BriteVo
{
	public class Config
	{

		public static NetworkCredential ProxyCredentials()
		{
			NetworkCredential np;
			//if they don't want to use manual credentials then just use the default crdentials to authenticate proxy
			if (ManualProxy()) {
				
				// A new credential is built from the stored values on each call, so a change saved
				// with SaveNetworkCredentials is picked up on the next call.
				np = new NetworkCredential();
				np.UserName = UserName();
				np.Password = Password();
				np.Domain = Domain();
				return np;
			} else {
				
				return (NetworkCredential)CredentialCache.DefaultCredentials;
			}
		}
		
		public static bool ManualProxy()
		{
			try {
				// bool.Parse accepts only True or False, in any letter case and with surrounding
				// spaces. Any other value, including null, falls to the catch and yields false.
				return bool.Parse(ConfigSettings.ReadSetting("ManualProxy"));
			} catch {
				return false;
			}
		}
		
		public static bool SoundOn()
		{
			try {
				return bool.Parse(ConfigSettings.ReadSetting("SoundOn"));
			} catch {
				return false;
			}
		}
		public static bool ShowNotifications()
		{
			try {
				return bool.Parse(ConfigSettings.ReadSetting("ShowNotifications"));
			} catch {
				return false;
			}
		}
		
		public static string UserName()
		{
			try {
				return ConfigSettings.ReadSetting("UserName");
			} catch {
				return string.Empty;
			}
		}
		
		public static string Password()
		{
			try {
				// Any failure while reading or decrypting gives an empty password rather than an
				// error.
				return GetDecryptVal(ConfigSettings.ReadSetting("Password"));
			} catch {
				return string.Empty;
			}
		}
		
		public static string Domain()
		{
			try {
				return ConfigSettings.ReadSetting("Domain");
			} catch {
				return string.Empty;
			}
		}
		
		public static int RefreshRate()
		{
			try {
				// int.Parse uses the current culture. A non-numeric or out-of-range value gives
				// the default of 60000.
				return int.Parse(ConfigSettings.ReadSetting("RefreshRate"));
			} catch {
				return 60000;
			}
		}
		
		public static int Transparency()
		{
			try {
				return int.Parse(ConfigSettings.ReadSetting("Transparency"));
			} catch {
				return 100;
			}
		}
		
		public static string api_key()
		{//from fb
			return "YOUR_FACEBOOK_API_KEY";
		}
		
		public static string secret()
		{//from fb
			return "YOUR_FACEBOOK_SECRET";
		}
		
		public static string ApplicationName()
		{
			try {
				return ConfigSettings.ReadSetting("ApplicationName");
			} catch {
				return string.Empty;
			}
		}
		
		public static decimal Version()
		{
			try {
				// The invariant culture makes a stored 1.5 parse as 1.5 even where the local
				// decimal separator is a comma. Any failure gives 0.
				return decimal.Parse(ConfigSettings.ReadSetting("ApplicationVersion"), CultureInfo.InvariantCulture);
			} catch {
				return 0;
			}
		}
		
		
		
		public static int UpdaterTimeout()
		{
			return 15000;
		}
		
		
		
		public static string UpdaterUrl()
		{
			// There is no try here, so a read failure reaches the caller. The slash check keeps
			// exactly one separator: both svc/ and svc become svc/BelraRiaInterface.asmx.
			if (ConfigSettings.ReadSetting("wsAPI").EndsWith("/")) {
				return ConfigSettings.ReadSetting("wsAPI") + "BelraRiaInterface.asmx";
			} else {
				return ConfigSettings.ReadSetting("wsAPI") + "/BelraRiaInterface.asmx";

			}
		}
		
		
		public static string SoundUnreadMess()
		{
			try {
				return ConfigSettings.ReadSetting("Soundunread_message");
			} catch {
				return string.Empty;
			}
		}
		public static string SoundPoke()
		{
			try {
				return ConfigSettings.ReadSetting("Soundunread_poke");
			} catch {
				return string.Empty;
			}
		}
		public static string SoundFriendReq()
		{
			try {
				return ConfigSettings.ReadSetting("Soundfriend_invite");
			} catch {
				return string.Empty;
			}
		}
		public static string SoundGroupInv()
		{
			try {
				return ConfigSettings.ReadSetting("Soundgroup_invite");
			} catch {
				return string.Empty;
			}
		}
		public static string SoundEventInv()
		{
			try {
				return ConfigSettings.ReadSetting("Soundevent_invite");
			} catch {
				return string.Empty;
			}
		}
		
		
		public static string GetSoundToPlay(string key)
		{
			try {
				// An empty stored value and any read failure both give the fallback file
				// notify.wav. Otherwise the setting is read a second time and that value is
				// returned.
				if (ConfigSettings.ReadSetting(key) == string.Empty)
					return "notify.wav";
				else
					return ConfigSettings.ReadSetting(key);
			} catch {
				return "notify.wav";
			}
		}
		
		
		
		
		
		
		
		
		
		public static void SaveManualProxy(bool ManualProxy)
		{
			// bool.ToString writes True or False, which ManualProxy reads back with bool.Parse.
			ConfigSettings.WriteSetting("ManualProxy", ManualProxy.ToString());
		}
		
		public static void SaveSoundOn(bool SoundOn)
		{
			ConfigSettings.WriteSetting("SoundOn", SoundOn.ToString());
		}
		public static void SaveShowNotifications(bool ShowNotifications)
		{
			ConfigSettings.WriteSetting("ShowNotifications", ShowNotifications.ToString());
		}
		
		public static void SaveNetworkCredentials(string UserName, string Password, string Domain)
		{
			ConfigSettings.WriteSetting("UserName", UserName);
			// The password is encrypted with the same key that Password() decrypts with, so the
			// two stay paired. Changing GetEncryptionKey affects both sides and any values already
			// saved.
			ConfigSettings.WriteSetting("Password", GetEncryptVal(Password));
			ConfigSettings.WriteSetting("Domain", Domain);
		}
		
		public static void SaveRefreshRate(int RefreshRate)
		{
			ConfigSettings.WriteSetting("RefreshRate", RefreshRate.ToString());
		}
		
		public static void SaveTransparency(int Transparency)
		{
			ConfigSettings.WriteSetting("Transparency", Transparency.ToString());
		}
		public static void SaveSoundUnreadMess(string SoundUnreadMess)
		{
			// Calling ToString on a null string throws, so nothing is written for a null sound
			// name; the same holds for the other sound setters.
			ConfigSettings.WriteSetting("Soundunread_message", SoundUnreadMess.ToString());
		}
		public static void SaveSoundPoke(string SoundPoke)
		{
			ConfigSettings.WriteSetting("Soundunread_poke", SoundPoke.ToString());
		}
		public static void SaveSoundFriendReq(string SoundFriendReq)
		{
			ConfigSettings.WriteSetting("Soundfriend_invite", SoundFriendReq.ToString());
		}
		public static void SaveSoundGroupInv(string SoundGroupInv)
		{
			ConfigSettings.WriteSetting("Soundgroup_invite", SoundGroupInv.ToString());
		}
		public static void SaveSoundEventInv(string SoundEventInv)
		{
			ConfigSettings.WriteSetting("Soundevent_invite", SoundEventInv.ToString());
		}
		
		
		
		
		
		
		//crypt stuff
		private static string GetDecryptVal(string EncryptText)
		{
			// This is used only by Password() and SaveNetworkCredentials. Both go through
			// GetEncryptionKey, so reads and writes share one key.
			return EncryptDecrypt.Decrypt(EncryptText, GetEncryptionKey());
		}
		
		private static string GetEncryptVal(string DecryptText)
		{
			return EncryptDecrypt.Encrypt(DecryptText, GetEncryptionKey());
		}
		
		private static string GetEncryptionKey()
		{
			return "YOUR_ENCRYPTION_KEY";
		}
		
		
	}
}
