using System;
using System.Globalization;
using System.IO;
using BelraRiaStub;
using BriteVo.Helper;
using Xunit;

namespace BriteVo.Tests
{
	//against the stand-in web service, on wsAPI's port, with the data in stubs/BelraRiaService/data.xml
	public class ServiceTests
	{
		static ServiceTests()
		{
			// The static constructor runs once, before the first test of this class, so the
			// listener is started only one time.
			BelraRiaService.Start("8080");
		}
		
		[Fact]
		public void UpdaterFindsOnlyAHigherPublishedVersion()
		{
			string DownloadUrl = string.Empty;
			Assert.True(new Updater(Config.UpdaterUrl(), "BriteVo", 1.0m, Config.UpdaterTimeout(), null).CheckForUpdate(ref DownloadUrl));
			Assert.Equal("http://localhost:8080/BriteVo-1.1.zip", DownloadUrl);
			Assert.False(new Updater(Config.UpdaterUrl(), "BriteVo", 1.1m, Config.UpdaterTimeout(), null).CheckForUpdate(ref DownloadUrl));
			// Port 1 has no listener, so the call fails within the 2000 timeout and CheckForUpdate
			// gives false rather than throwing.
			Assert.False(new Updater("http://localhost:1/BelraRiaInterface.asmx", "BriteVo", 0, 2000, null).CheckForUpdate(ref DownloadUrl));
			
			//the version from Config reads the same under a comma-decimal culture
			CultureInfo culture = CultureInfo.CurrentCulture;
			// de-DE writes decimals with a comma. Config.Version() must still parse to a value
			// below the published version for the check to give true.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try {
				Assert.True(new Updater(Config.UpdaterUrl(), "BriteVo", Config.Version(), Config.UpdaterTimeout(), null).CheckForUpdate(ref DownloadUrl));
			} finally {
				CultureInfo.CurrentCulture = culture;
			}
		}
		
		[Fact]
		public void MessageCountsPerSender()
		{
			// For application 1 and user 7, the data holds two messages from alice and one from
			// bob, giving one row per sender.
			Assert.Equal("alice: 2\nbob: 1\n", new IM(Config.UpdaterUrl()).GetMessageCount(1, 7));
		}
		
		[Fact]
		public void NewestMessages()
		{
			// GetMessage takes the matching messages from the end of data.xml, newest first, so
			// Rows 2 gives the two newest.
			Assert.Equal("alice: See you at noon\nbob: Are you there?\n", new IM(Config.UpdaterUrl()).GetMessages(2, 1, 7));
		}
		
		[Fact]
		public void UnknownApplicationGivesTheServiceError()
		{
			IM im = new IM(Config.UpdaterUrl());
			// Application 9 is absent from the data, so the service answers false with its Error
			// text, which IM returns in place of rows.
			Assert.Equal("Unknown application 9", im.GetMessageCount(9, 7));
			Assert.Equal("Unknown application 9", im.GetMessages(2, 9, 7));
		}
		
		[Fact]
		public void StartPrintsUpdateCountsAndMessages()
		{
			StringWriter output = new StringWriter();
			// Main writes to the console, so its output is captured here. Afterwards a fresh
			// auto-flushing stdout writer is set, because the previous writer was not kept.
			Console.SetOut(output);
			Program.Main(new[] { "1", "7", "1" });
			Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
			// Only the update line ends in Environment.NewLine, while the count and message text
			// carry their own \n. Rows 1 yields just alice's newest message.
			Assert.Equal("A newer version is available: http://localhost:8080/BriteVo-1.1.zip" + Environment.NewLine
				+ "alice: 2\nbob: 1\nalice: See you at noon\n", output.ToString());
		}
	}
}
