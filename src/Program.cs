/*
 * Console entry point that first asks the web service whether a newer version exists and prints
 * the answer. It then prints the user's message counts per sender and the newest messages, all
 * from the same service URL.
 */
using System;
using BriteVo.Helper;

namespace BriteVo
{
	public class Program
	{
		//mono BriteVo.exe ApplicationId UserId Rows
		public static void Main(string[] args)
		{
			// The arguments are ApplicationId, UserId and the number of rows to fetch. int.Parse
			// throws on a missing or non-numeric ApplicationId or UserId before any network call.
			int ApplicationId = int.Parse(args[0]);
			int UserId = int.Parse(args[1]);
			string wsURL = Config.UpdaterUrl();
			string DownloadUrl = string.Empty;
			Updater updater = new Updater(wsURL, Config.ApplicationName(), Config.Version(), Config.UpdaterTimeout(), Config.ProxyCredentials());
			if (updater.CheckForUpdate(ref DownloadUrl)) {
				Console.WriteLine("A newer version is available: " + DownloadUrl);
			} else {
				Console.WriteLine("No newer version is available.");
			}
			IM im = new IM(wsURL);
			// Write adds no newline here; as the tests show, each reply string already ends every
			// row with one.
			Console.Write(im.GetMessageCount(ApplicationId, UserId));
			// args[2] is parsed only here, so a missing row count fails after the update line and
			// counts have printed.
			Console.Write(im.GetMessages(int.Parse(args[2]), ApplicationId, UserId));
		}
	}
}
