using System;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace BriteVo.wsAPjunktion
{
	//client proxy of the web service's update method, as a web reference writes it
	[WebServiceBinding(Name = "BelraRiaInterfaceSoap", Namespace = "http://tempuri.org/")]
	public class APjunktionInterface : SoapHttpClientProtocol
	{
		[SoapDocumentMethod("http://tempuri.org/CheckIfApplicationUpdate")]
		public bool CheckIfApplicationUpdate(string ApplicationName, decimal CurrentVersion, ref string DownloadUrl)
		{
			object[] results = Invoke("CheckIfApplicationUpdate", new object[] { ApplicationName, CurrentVersion, DownloadUrl });
			DownloadUrl = (string)results[1];
			return (bool)results[0];
		}
	}
}
