namespace SOLNOVO.cz.firemnidoprava.www
{
	/// <summary>
	/// Proxy of the update web service that Limity.TryCheckUpdate creates; it is given a proxy and
	/// a timeout, and no service method is called.
	/// </summary>
	[System.Web.Services.WebServiceBindingAttribute(Name = "updatesSoap", Namespace = "http://tempuri.org/")]
	public class updates : System.Web.Services.Protocols.SoapHttpClientProtocol
	{
		public updates()
		{
		}
	}
}
