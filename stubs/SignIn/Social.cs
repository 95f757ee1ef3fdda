// Stand-in for UnityEngine.Social: the local user is never signed in.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		private static readonly ILocalUser LocalUser = new NotSignedInUser();

		public static ILocalUser localUser
		{
			get { return LocalUser; }
		}

		private class NotSignedInUser : ILocalUser
		{
			public bool authenticated
			{
				get { return false; }
			}

			public string id
			{
				get { return ""; }
			}

			/// <summary>
			/// Fails at once; Unity asks the active platform.
			/// </summary>
			public void Authenticate(Action<bool> callback)
			{
				callback(false);
			}
		}
	}
}
