/*
 * Checks that Config's typed settings round-trip through the shared config file and fall back to
 * defaults when unset or unparsable. It also checks that the proxy password is stored encrypted
 * and that the service URL is built from wsAPI.
 */
using System;
using System.Net;
using BelraRia.Common;
using Xunit;

//all tests share BriteVo.exe.config, the console and the stand-in's port
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BriteVo.Tests
{
	public class ConfigTests
	{
		[Fact]
		public void SavedSettingsAreReadBack()
		{
			// Each Save writes the shared config file and each read parses it back. GetSoundToPlay
			// with the key Soundunread_poke resolves to the same file as SoundPoke.
			Config.SaveSoundOn(true);
			Config.SaveRefreshRate(5000);
			Config.SaveSoundPoke("poke.wav");
			Assert.True(Config.SoundOn());
			Assert.Equal(5000, Config.RefreshRate());
			Assert.Equal("poke.wav", Config.SoundPoke());
			Assert.Equal("poke.wav", Config.GetSoundToPlay("Soundunread_poke"));
		}
		
		[Fact]
		public void UnsetOrUnreadableSettingsGiveTheDefaults()
		{
			// WriteSetting bypasses Config's typed savers, so values those savers would never
			// write can be stored.
			ConfigSettings.WriteSetting("RefreshRate", "abc");
			ConfigSettings.WriteSetting("Transparency", "");
			ConfigSettings.WriteSetting("ShowNotifications", "maybe");
			Config.SaveSoundGroupInv("");
			// The expected defaults are: RefreshRate 60000 for non-numeric text, Transparency 100
			// for empty text, and ShowNotifications false for text that is not a boolean.
			Assert.Equal(60000, Config.RefreshRate());
			Assert.Equal(100, Config.Transparency());
			Assert.False(Config.ShowNotifications());
			// An empty saved sound and a key never written both fall back to notify.wav.
			Assert.Equal("notify.wav", Config.GetSoundToPlay("Soundgroup_invite"));
			Assert.Equal("notify.wav", Config.GetSoundToPlay("NeverSaved"));
		}
		
		[Fact]
		public void ManualProxyCredentialsKeepThePasswordEncrypted()
		{
			// While ManualProxy is on, ProxyCredentials builds a NetworkCredential from the stored
			// user, password and domain, and the stored Password differs from the plain text.
			Config.SaveManualProxy(true);
			Config.SaveNetworkCredentials("user", "pw", "dom");
			NetworkCredential nc = Config.ProxyCredentials();
			Assert.Equal(new[] { "user", "pw", "dom" }, new[] { nc.UserName, nc.Password, nc.Domain });
			Assert.NotEqual("pw", ConfigSettings.ReadSetting("Password"));
			
			//a password stored as plain text is no cipher text: it reads as empty
			ConfigSettings.WriteSetting("Password", "pw");
			Assert.Equal(string.Empty, Config.Password());
			
			Config.SaveManualProxy(false);
			// With ManualProxy off, the very DefaultCredentials instance comes back, which is
			// checked by reference.
			Assert.Same(CredentialCache.DefaultCredentials, Config.ProxyCredentials());
		}
		
		[Fact]
		public void UpdaterUrlJoinsWsApiWithOneSlash()
		{
			ConfigSettings.WriteSetting("wsAPI", "http://localhost:8080");
			Assert.Equal("http://localhost:8080/BelraRiaInterface.asmx", Config.UpdaterUrl());
			ConfigSettings.WriteSetting("wsAPI", "http://localhost:8080/");
			Assert.Equal("http://localhost:8080/BelraRiaInterface.asmx", Config.UpdaterUrl());
		}
	}
}
