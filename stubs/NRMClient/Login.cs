// Stand-in for the NRMClient sign-in service, which cannot be had here. It signs in only the
// account set up on this machine in the environment: NRMCLIENT_USERNAME, NRMCLIENT_PASSWORD and
// NRMCLIENT_TNSNAME (host[:port]/database of the FSVeg database). With any of them unset, no one
// is signed in.
using System;

namespace NRMClient
{
	public class Login
	{
		public bool Authenticated { get; private set; }
		public string AuthenticationMethod { get; private set; }
		public string UserName { get; private set; }
		public string PassWord { get; private set; }
		public string TnsName { get; private set; }

		public void Authenticate(string applicationId, bool interactive)
		{
			UserName = Environment.GetEnvironmentVariable("NRMCLIENT_USERNAME");
			PassWord = Environment.GetEnvironmentVariable("NRMCLIENT_PASSWORD");
			TnsName = Environment.GetEnvironmentVariable("NRMCLIENT_TNSNAME");
			Authenticated = !string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(PassWord) && !string.IsNullOrEmpty(TnsName);
			AuthenticationMethod = Authenticated ? "eAuth" : null;
		}
	}
}
