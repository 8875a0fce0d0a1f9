// Stand-in for Unity's Social API over Google Play games sign-in: it answers not signed in.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();
	}
}

namespace UnityEngine.SocialPlatforms
{
	public class LocalUser
	{
		public void Authenticate(Action<bool> _callback)
		{
			// Always reports failure. Unity reports the platform's real sign-in result instead.
			_callback(false);
		}
	}
}
