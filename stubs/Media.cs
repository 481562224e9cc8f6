// Stand-in for the Unity engine's animation, sound, sprites, UI text and Social, not the engine's own:
// they keep their values and record what played for the host to show; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

	/// <summary>
	/// Keeps the values it is given and plays nothing; a trigger is kept as true.
	/// </summary>
	public class Animator : Behaviour {
		Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetInteger (string name, int value) {
			values[name] = value;
		}

		public void SetBool (string name, bool value) {
			values[name] = value;
		}

		public void SetTrigger (string name) {
			values[name] = true;
		}

		public int GetInteger (string name) {
			return values.TryGetValue(name, out object v) && v is int i ? i : 0;
		}

		public bool GetBool (string name) {
			return values.TryGetValue(name, out object v) && v is bool b && b;
		}

		internal override void copied () {
			values = new Dictionary<string, object>(values);
		}

		public override string ToString () => string.Join(" ", values.Select(v => v.Key + "=" + v.Value));
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play () {
			Host.sounds.Add(clip?.name);
		}

		public void PlayOneShot (AudioClip c) {
			Host.sounds.Add(c?.name);
		}
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public static class Social {
		public static ISocialPlatform Active;

		public static ILocalUser localUser => Active.localUser;

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress(achievementID, progress, callback);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public int fontSize = 14;
		public Color color = Color.white;
	}
}

namespace UnityEngine.SocialPlatforms {

	public interface ILocalUser {
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportProgress (string achievementID, double progress, Action<bool> callback);
	}
}
