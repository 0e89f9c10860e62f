/*
 * Calls the web service's message-count and message methods over SOAP document/literal. Each call
 * returns the service's success flag and hands back the error text and message XML through ref
 * parameters, with the endpoint taken from the inherited Url.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;

namespace BriteVo.wsBelraRia
{
	//client proxy of the web service's message methods, as a web reference writes it
	[WebServiceBinding(Name = "BelraRiaInterfaceSoap", Namespace = "http://tempuri.org/")]
	public class BelraRiaInterface : SoapHttpClientProtocol
	{
		/// <summary>
		/// The SOAPAction must match the service's method name, or the call is routed nowhere.
		/// </summary>
		[SoapDocumentMethod("http://tempuri.org/GetMessageCount")]
		public bool GetMessageCount(int ApplicationId, int UserIdTo, ref string Error, ref XmlNode Messages)
		{
			// Invoke sends the current Error and Messages as well, since they are ref. It returns
			// the return value first, then the ref values in order, so results[1] and results[2]
			// are the new Error and Messages.
			object[] results = Invoke("GetMessageCount", new object[] { ApplicationId, UserIdTo, Error, Messages });
			Error = (string)results[1];
			Messages = (XmlNode)results[2];
			return (bool)results[0];
		}
		
		[SoapDocumentMethod("http://tempuri.org/GetMessage")]
		public bool GetMessage(int Rows, int ApplicationId, int UserId, ref string Error, ref XmlNode Messages)
		{
			// The parameter names become the request element names, so this method sends UserId
			// while GetMessageCount sends UserIdTo.
			object[] results = Invoke("GetMessage", new object[] { Rows, ApplicationId, UserId, Error, Messages });
			Error = (string)results[1];
			Messages = (XmlNode)results[2];
			return (bool)results[0];
		}
	}
}
