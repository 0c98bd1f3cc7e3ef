using System.Configuration;

namespace DalteRio.Client
{
    internal class ApiConfig
    {
        public string BBID { get; private set; }
        public string UserAgent { get; private set; }
        public string ApiUrl { get; private set; }

        public ApiConfig(string pBBID, string pUserAgent)
        {
            BBID = pBBID;
            UserAgent = pUserAgent;
            ApiUrl = ConfigurationManager.AppSettings["Api.Url"];
        }
    }
}
