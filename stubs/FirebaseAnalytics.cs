// Stand-in for Firebase Analytics (Firebase.Analytics): events are logged, not sent.
namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public const string EventJoinGroup = "join_group", ParameterGroupId = "group_id";
		public static void LogEvent(string name, string parameterName, string parameterValue) =>
			UnityEngine.Debug.Log("Firebase Analytics: " + name + " " + parameterName + "=" + parameterValue);
	}
}
