// Stand-in for Prime31's Facebook plug-in for Android (FacebookAndroid, FacebookManager, Facebook): no network;
// one local player (id "1", the machine's user name) and the app's scores in a plain text file,
// one "id<TAB>name<TAB>score" a line. Each call prints one line of what it did.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public enum FacebookSessionDefaultAudience {
	EVERYONE
}

public static class FacebookAndroid {

	private static bool m_SessionOpen;
	private static List<object> m_Permissions = new List<object>();

	public static void init(bool printDebug) {
		Debug.Log("Facebook: init");
	}

	public static bool isSessionValid() {
		Debug.Log("Facebook: session " + (m_SessionOpen ? "open" : "not open"));
		return m_SessionOpen;
	}

	public static List<object> getSessionPermissions() {
		Debug.Log("Facebook: permissions [" + string.Join(", ", m_Permissions) + "]");
		return new List<object>(m_Permissions);
	}

	public static void loginWithReadPermissions(string[] permissions) {
		m_SessionOpen = true;
		m_Permissions.Clear();
		m_Permissions.AddRange(permissions);
		Debug.Log("Facebook: login, session opened with [" + string.Join(", ", permissions) + "]");
		FacebookManager.RaiseSessionOpened();
	}

	public static void reauthorizeWithPublishPermissions(string[] permissions, FacebookSessionDefaultAudience audience) {
		foreach(string p in permissions) {
			if(!m_Permissions.Contains(p))
				m_Permissions.Add(p);
		}
		Debug.Log("Facebook: reauthorized with [" + string.Join(", ", permissions) + "]");
		FacebookManager.RaiseReauthorizationSucceeded();
	}

	public static void showDialog(string dialogType, Dictionary<string, string> parameters) {
		string name;
		parameters.TryGetValue("name", out name);
		Debug.Log("Facebook: dialog " + dialogType + " shared: " + name);
		FacebookManager.RaiseDialogCompletedWithUrl("fbconnect://success?post_id=1_1");
	}

	// Host-facing: forget the session and every event handler.
	internal static void Reset() {
		m_SessionOpen = false;
		m_Permissions.Clear();
		FacebookManager.DisableFaceBookEvents();
	}
}

public static class FacebookManager {

	// The failure events are never raised here (sign-in and dialogs do not fail): no warning.
#pragma warning disable 414
	public static event Action sessionOpenedEvent;
	public static event Action<string> loginFailedEvent;
	public static event Action reauthorizationSucceededEvent;
	public static event Action<string> reauthorizationFailedEvent;
	public static event Action<string> dialogCompletedWithUrlEvent;
	public static event Action<string> dialogFailedEvent;
#pragma warning restore 414

	public static void DisableFaceBookEvents() {
		sessionOpenedEvent = null;
		loginFailedEvent = null;
		reauthorizationSucceededEvent = null;
		reauthorizationFailedEvent = null;
		dialogCompletedWithUrlEvent = null;
		dialogFailedEvent = null;
	}

	internal static void RaiseSessionOpened() {
		if(sessionOpenedEvent != null)
			sessionOpenedEvent();
	}

	internal static void RaiseReauthorizationSucceeded() {
		if(reauthorizationSucceededEvent != null)
			reauthorizationSucceededEvent();
	}

	internal static void RaiseDialogCompletedWithUrl(string url) {
		if(dialogCompletedWithUrlEvent != null)
			dialogCompletedWithUrlEvent(url);
	}
}

public class Facebook {

	public static readonly Facebook instance = new Facebook();

	private const string MyId = "1";

	// Answers "me" with {"id", "name"}, and the app's scores ("/<app id>/scores") with
	// {"data": [{"user": {"id", "name"}, "score"}]}.
	public void graphRequest(string path, Action<string, object> completionHandler) {
		if(path == "me") {
			Debug.Log("Facebook: graph me, answered id " + MyId + " " + Environment.UserName);
			completionHandler(null, new Dictionary<string, object>() { { "id", MyId }, { "name", Environment.UserName } });
		} else {
			// Any path other than "me" gets the scores list here, whatever it names, where the
			// Graph API answers each path with its own data or an error.
			List<string[]> rows = ReadScores();
			rows.Sort((a, b) => ParseScore(b[2]).CompareTo(ParseScore(a[2])));
			List<object> data = new List<object>();
			foreach(string[] row in rows) {
				Dictionary<string, object> user = new Dictionary<string, object>() { { "id", row[0] }, { "name", row[1] } };
				data.Add(new Dictionary<string, object>() { { "user", user }, { "score", ParseScore(row[2]) } });
			}
			Debug.Log("Facebook: graph " + path + ", answered " + data.Count + " scores");
			completionHandler(null, new Dictionary<string, object>() { { "data", data } });
		}
	}

	// Keeps the player's best score in the scores file; answers true where score raised it.
	public void postScore(int score, Action<bool> completionHandler) {
		List<string[]> rows = ReadScores();
		string[] mine = rows.Find(r => r[0] == MyId);
		double best = mine != null ? ParseScore(mine[2]) : 0;
		bool raised = score > best;
		if(raised) {
			if(mine == null) {
				mine = new string[3];
				mine[0] = MyId;
				rows.Add(mine);
			}
			mine[1] = Environment.UserName;
			mine[2] = score.ToString(CultureInfo.InvariantCulture);
			WriteScores(rows);
		}
		Debug.Log("Facebook: post score " + score + (raised ? ", best raised" : ", not above best " + best));
		completionHandler(raised);
	}

	private static string ScoresPath() {
		return Path.Combine(Application.persistentDataPath, "scores.txt");
	}

	private static List<string[]> ReadScores() {
		List<string[]> rows = new List<string[]>();
		if(!File.Exists(ScoresPath()))
			return rows;
		foreach(string line in File.ReadAllLines(ScoresPath())) {
			string[] parts = line.Split('\t');
			double score;
			if(parts.Length == 3 && double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out score))
				rows.Add(parts);
		}
		return rows;
	}

	private static void WriteScores(List<string[]> rows) {
		List<string> lines = new List<string>();
		foreach(string[] row in rows)
			lines.Add(string.Join("\t", row));
		File.WriteAllLines(ScoresPath(), lines);
	}

	private static double ParseScore(string s) {
		return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
	}
}
