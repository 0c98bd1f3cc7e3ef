/*
 * Holds the BBID and user agent passed in and reads the API base URL from the Api.Url app setting.
 */
using System.Configuration;

namespace DalteRio.Client
{
    internal class ApiConfig
    {
        public string BBID { get; }
        public string UserAgent { get; }
        public string ApiUrl { get; }

        public ApiConfig(string pBBID, string pUserAgent)
        {
            BBID = pBBID;
            UserAgent = pUserAgent;
            // This is null when App.config has no Api.Url key.
            ApiUrl = ConfigurationManager.AppSettings["Api.Url"];
        }
    }
}
