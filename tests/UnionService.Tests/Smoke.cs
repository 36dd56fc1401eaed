using System.Net;
using Xunit;

public class Smoke
{
	[Fact]
	public void WsdlLoads()
	{
		string wsdl = new WebClient().DownloadString("http://127.0.0.1/UnionService/EMailService.asmx?wsdl");
		Assert.Contains("GetReceivedCount", wsdl);
	}
}
