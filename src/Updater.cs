using System;
using System.Net;

namespace BriteVo
{
    public class Updater
    {       
        string _wsAPjunktionUrl;
        string _ApplicationName;
        /// <summary>
        /// A decimal version is compared by the service, so 0 always counts as older than any
        /// published version.
        /// </summary>
        decimal _ApplicationVersion;
        int _Timeout;
        NetworkCredential _nc;

        /// <summary>
        /// Pass in the AP-Junktion url (as found in APNotificationComponent within this project)
        /// Pass in the ApplicationName (as stored as ApplicationName in AP-Junktion)
        /// Pass in the Application Version (as stored as CurrentVersion in AP-Junktion)
        ///             Make sure to set the app's assemblyinfo to a formula that automatically increases
        ///             version number.  Then the value will automatically always be the most recently compiled version.
        ///         Set to 0 if you want to prompt the end user even if you do not know the version number.
        /// Pass in the Timeout value of the web communication.
        /// If you need to go through a proxy server, you will need to give us network credentials.
        ///     Otherwise, pass in Null as last parameter.
        /// </summary>
        public Updater(string wsAPjunktionUrl, string ApplicationName, decimal ApplicationVersion, int Timeout, NetworkCredential nc)
        {
            _wsAPjunktionUrl = wsAPjunktionUrl;
            _ApplicationName = ApplicationName;
            _ApplicationVersion = ApplicationVersion;
            _Timeout = Timeout;
            _nc = nc;
        }

        /// <summary>
        /// This method will return true if a newer version of the application is available on the website.
        /// If any exception occurs, it returns false.
        /// </summary>
        public bool CheckForUpdate(ref string DownloadUrl)
        {
            try
            {
                // A new proxy is built on every check, so changes to the URL, timeout or
                // credentials take effect only through a new Updater.
                return Init().CheckIfApplicationUpdate(_ApplicationName,
                                               _ApplicationVersion,
                                               ref DownloadUrl);  
            }
            catch
            {
                // Every failure, including a timeout, a bad URL or a credential rejection, is
                // reported as "no update" rather than surfaced to the caller.
                return false;
            }
            
        }

        private wsAPjunktion.APjunktionInterface Init()
        {
            wsAPjunktion.APjunktionInterface API = new BriteVo.wsAPjunktion.APjunktionInterface();
            API.Url = _wsAPjunktionUrl;
            // The timeout is in milliseconds, as for any ASP.NET web service client proxy.
            API.Timeout = _Timeout;

            // A null credential means the current user's default login is sent; otherwise only the
            // given credential is used, never both.
            if (_nc == null)
            {
                API.UseDefaultCredentials = true;
            }
            else
            {
                API.Credentials = _nc;
            }
            return API;
        }
    }
}
