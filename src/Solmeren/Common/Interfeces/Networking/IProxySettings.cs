/*
 * Describes proxy configuration: whether to use a proxy, a custom address and port, local bypass,
 * which credentials mode applies, and how the IWebProxy is built.
 */
using System.Net;
namespace Solmeren.Common.Interfeces.Networking
{
	public enum ProxyCredentialsType
	{
		None,
		Default,
		UseCredentials
	}

	public interface IProxySettings
	{
		IWebProxy GetProxy();

		bool UseProxy { get; set; }

		bool UseCustomProxy { get; set; }

		string Address { get; set; }

		int Port { get; set; }

		bool BypassProxyOnLocal { get; set; }

		ProxyCredentialsType CredentialsType { get; set; }

		string UserName { get; set; }

		string Password { get; set; }

		string Domain { get; set; }
	}
}
