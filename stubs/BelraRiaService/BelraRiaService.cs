//Stands in for the program's web service (BelraRiaInterface.asmx), which can't be had here:
//an HttpListener on localhost answering CheckIfApplicationUpdate, GetMessageCount and GetMessage
//as SOAP 1.1 document/literal, computed from data.xml beside it.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace BelraRiaStub
{
	public class BelraRiaService
	{
		static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
		static readonly XNamespace ns = "http://tempuri.org/";
		
		//mono BelraRiaService.exe [port], by default the port of wsAPI in App.config
		public static void Main(string[] args)
		{
			Start(args.Length > 0 ? args[0] : new Uri(ConfigurationManager.AppSettings["wsAPI"]).Port.ToString());
			Thread.Sleep(Timeout.Infinite);
		}
		
		public static void Start(string port)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://localhost:" + port + "/");
			listener.Start();
			Console.WriteLine("Stand-in web service listening on port " + port);
			new Thread(() => {
				while (true)
					Answer(listener.GetContext());
			}) { IsBackground = true }.Start();
		}
		
		private static void Answer(HttpListenerContext context)
		{
			try {
				// The method is taken from the name of the Body's first element and the SOAPAction
				// header is ignored, whereas an ASMX service routes calls on SOAPAction by
				// default.
				XElement call = XElement.Load(context.Request.InputStream).Element(soap + "Body").Elements().First();
				XElement answer = new XElement(soap + "Envelope", new XElement(soap + "Body", Call(call)));
				context.Response.ContentType = "text/xml; charset=utf-8";
				answer.Save(context.Response.OutputStream, SaveOptions.DisableFormatting);
			} catch (Exception ex) {
				Console.WriteLine(ex.Message);
				// A failure here gives a bare 500 with no body, whereas an ASMX service answers a
				// failed call with a 500 carrying a soap:Fault envelope.
				context.Response.StatusCode = 500;
			}
			context.Response.Close();
		}
		
		private static XElement Call(XElement call)
		{
			string method = call.Name.LocalName;
			Func<string, string> arg = name => (string)call.Element(ns + name);
			XElement data = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"));
			XElement result = new XElement(ns + method + "Response");
			if (method == "CheckIfApplicationUpdate") {
				XElement app = data.Elements("Application").FirstOrDefault(a => (string)a.Attribute("Name") == arg("ApplicationName"));
				bool newer = app != null && (decimal)app.Attribute("Version") > XmlConvert.ToDecimal(arg("CurrentVersion"));
				result.Add(new XElement(ns + method + "Result", newer), new XElement(ns + "DownloadUrl", newer ? (string)app.Attribute("DownloadUrl") : arg("DownloadUrl")));
			} else if (method == "GetMessageCount" || method == "GetMessage") {
				string appId = arg("ApplicationId");
				string userId = arg(method == "GetMessage" ? "UserId" : "UserIdTo");
				bool known = data.Elements("Application").Any(a => (string)a.Attribute("Id") == appId);
				var messages = data.Elements("Message").Where(m => (string)m.Attribute("ApplicationId") == appId && (string)m.Attribute("UserIdTo") == userId);
				var rows = method == "GetMessage"
					? messages.Reverse().Take(int.Parse(arg("Rows"))).Select(m => new XElement("Row", new XElement("Message", m.Value), new XElement("UserNameFrom", m.Attribute("UserNameFrom").Value)))
					: messages.GroupBy(m => m.Attribute("UserNameFrom").Value).Select(g => new XElement("Row", new XElement("Count", g.Count()), new XElement("UserNameFrom", g.Key)));
				//the proxy's XmlNode is the one element inside Messages, so the rows are its children
				result.Add(new XElement(ns + method + "Result", known), new XElement(ns + "Error", known ? "" : "Unknown application " + appId), new XElement(ns + "Messages", new XElement("Rows", rows)));
			} else {
				throw new NotSupportedException(method);
			}
			return result;
		}
	}
}
