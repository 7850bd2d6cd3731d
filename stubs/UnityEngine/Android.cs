// Stand-in for Unity's bridge to Android. These machines have no Android activity: UnityPlayer's
// currentActivity here writes each call out as a line with its arguments and does nothing else.
namespace UnityEngine {
	public class AndroidJavaObject {
		public void Call(string methodName, params object[] args) {
			Host.Write("android: " + methodName + "(\"" + string.Join("\", \"", args) + "\")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		readonly string className;

		public AndroidJavaClass(string className) {
			this.className = className;
		}

		public FieldType GetStatic<FieldType>(string fieldName) {
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") {
				return (FieldType)(object)new AndroidJavaObject();
			}
			return default(FieldType);
		}
	}
}
