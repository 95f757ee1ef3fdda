// Stand-in for UnityEngine.SocialPlatforms.ILocalUser: the signed-in player of the platform.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string id { get; }
		void Authenticate(Action<bool> callback);
	}
}
