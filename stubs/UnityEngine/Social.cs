// Stand-in for the Unity engine's Social API and its local platform: a local player who signs in
// at once, scores kept in memory per board. PlayGamesPlatform builds on it.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active = new Local();
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}

	public class Local : ISocialPlatform, ILocalUser
	{
		protected Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback)
		{
			Debug.Log(GetType().Name + ": signed in as a local player");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!scores.ContainsKey(board))
				scores[board] = new List<long>();
			scores[board].Add(score);
			Debug.Log(GetType().Name + ": score " + score + " reported to " + board);
			callback(true);
		}
	}
}
