// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and the device behind it: the player
// activity, its package manager with a version code, and the share intent, whose text starting it prints
// ("share: <text>").
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly Dictionary<string, object> fields = new Dictionary<string, object>();

		public AndroidJavaObject(string className, params object[] args)
		{
		}

		public T Get<T>(string fieldName)
		{
			return (T)fields[fieldName];
		}

		public void Call(string methodName, params object[] args)
		{
			Call<object>(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			switch (methodName)
			{
			case "getPackageManager":
				return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
			case "getPackageName":
				return (T)(object)Application.identifier;
			case "getPackageInfo":
				var info = new AndroidJavaObject("android.content.pm.PackageInfo");
				info.fields["packageName"] = args[0];
				info.fields["versionCode"] = 1;
				return (T)(object)info;
			case "startActivity":
				var intent = (AndroidJavaObject)args[0];
				Console.WriteLine("share: " + intent.fields["android.intent.extra.TEXT"]);
				return default;
			default:
				// The intent's setters: setAction, setType and putExtra keep their value and return the intent.
				fields[args.Length > 1 ? (string)args[0] : methodName] = args[args.Length - 1];
				return (T)(object)this;
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
			fields["currentActivity"] = new AndroidJavaObject("android.app.Activity");
			fields["ACTION_SEND"] = "android.intent.action.SEND";
			fields["EXTRA_TEXT"] = "android.intent.extra.TEXT";
		}

		public T GetStatic<T>(string fieldName)
		{
			return Get<T>(fieldName);
		}
	}
}
