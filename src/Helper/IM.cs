/*
 * Wraps a BelraRiaInterface web-service proxy, pointed at the URL given to the constructor, and
 * turns its XML replies into display text. Each query calls the service, walks the child nodes of
 * the returned node and joins one "name: text" line per node. A false return yields the service's
 * error text and any exception yields its message, so callers always get a string.
 */
using System;
using BriteVo.wsBelraRia;
using System.Xml;

namespace BriteVo.Helper
{
	internal class IM
	{
		
		
		
		BelraRiaInterface _wsBelraRiaInterface = new BelraRiaInterface();
		public IM(string wsURL)
		{
			_wsBelraRiaInterface.Url = wsURL;
		}
		
		public string GetMessageCount(int ApplicationId, int UserIdTo)
		{
			string Mess = string.Empty;
			try {
				XmlNode Messages = null;
				string Error = string.Empty;
				if (_wsBelraRiaInterface.GetMessageCount(ApplicationId, UserIdTo, ref Error, ref Messages)) {
					foreach (XmlNode n in Messages) {
						// Each node must hold Count and UserNameFrom children. A missing child
						// makes SelectSingleNode return null, and the resulting exception replaces
						// the whole result with its message.
						Mess += FormatMessage(n.SelectSingleNode("Count").InnerText, n.SelectSingleNode("UserNameFrom").InnerText);
					}
				} else {
					Mess = Error;
				}
			} catch (Exception ex) {
				Mess = ex.Message;
			}
			return Mess;
		}
		
		
		
		public string GetMessages(int Rows, int ApplicationId, int UserId)
		{
			string Mess = string.Empty;
			try {
				XmlNode Messages = null;
				string Error = string.Empty;
				if (_wsBelraRiaInterface.GetMessage(Rows, ApplicationId, UserId, ref Error, ref Messages)) {
					foreach (XmlNode n in Messages) {
						Mess += FormatMessage(n.SelectSingleNode("Message").InnerText, n.SelectSingleNode("UserNameFrom").InnerText);
					}
				} else {
					Mess = Error;
				}
			} catch (Exception ex) {
				Mess = ex.Message;
			}
			return Mess;
		}
		
		
		private string FormatMessage(string Message, string Name)
		{
			return Name + ": " + Message + "\n";
		}
	}
}
