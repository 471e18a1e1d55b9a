// Stand-in for the Tapjoy SDK's Tapjoy class: no ad server is reachable here, so Connect fails.
using System;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static event Action OnConnectSuccess;
		public static event Action OnConnectFailure;

		/// <summary>
		/// Raises OnConnectFailure.
		/// </summary>
		public static void Connect()
		{
			if (OnConnectFailure != null)
			{
				OnConnectFailure();
			}
		}
	}
}
