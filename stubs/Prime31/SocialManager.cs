// Stand-in for the game's social service over Prime31's Facebook and Twitter plugins: a login
// signs in at once and calls back true.
using System;

namespace Prime31
{
	public class SocialManager : SingeltonBase<SocialManager>
	{
		bool facebookLogedIn;
		bool twitterLogedIn;

		public bool isFacebookLogedIn()
		{
			return facebookLogedIn;
		}

		public void FacebookLogin(Action<bool> callback)
		{
			facebookLogedIn = true;
			callback(true);
		}

		public bool isTwitterLogedIn()
		{
			return twitterLogedIn;
		}

		public void TwitterLogin(Action<bool> callback)
		{
			twitterLogedIn = true;
			callback(true);
		}
	}
}
