// Stand-in for Unity's bridge to Android's Java classes on a phone: the time zone comes from this
// machine (TZ, else the local zone); the telephony service answers the SIM and network country from
// SIM_COUNTRY (lower case, as Android gives it), empty as Android does without a SIM or network when
// unset, and any call it cannot answer throws, as on a device without it.
using System;

namespace UnityEngine
{
	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}

	public class AndroidJavaObject
	{
		internal readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public T Call<T>(string methodName, params object[] args)
		{
			object result = null;
			if (className == "android.app.Activity" && methodName == "getSystemService" && "phone".Equals(args[0]))
				result = new AndroidJavaObject("android.telephony.TelephonyManager");
			else if (className == "android.telephony.TelephonyManager" && (methodName == "getSimCountryIso" || methodName == "getNetworkCountryIso"))
				result = Environment.GetEnvironmentVariable("SIM_COUNTRY") ?? "";
			else if (className == "android.telephony.TelephonyManager" && methodName == "getPhoneType")
				result = 0;
			else if (className == "java.util.TimeZone" && methodName == "getID")
				result = Environment.GetEnvironmentVariable("TZ") is string tz && tz.Length > 0 ? tz.TrimStart(':') : TimeZoneInfo.Local.Id;
			else
				throw new AndroidJavaException("java.lang.NoSuchMethodError: " + className + "." + methodName);
			return (T)result;
		}

		public T GetStatic<T>(string fieldName)
		{
			object result = null;
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				result = new AndroidJavaObject("android.app.Activity");
			else if (className == "android.content.Context" && fieldName == "TELEPHONY_SERVICE")
				result = "phone";
			else if (className == "android.telephony.TelephonyManager" && fieldName == "PHONE_TYPE_CDMA")
				result = 2;
			else
				throw new AndroidJavaException("java.lang.NoSuchFieldError: " + className + "." + fieldName);
			return (T)result;
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			if (className == "java.util.TimeZone" && methodName == "getDefault")
				return (T)(object)new AndroidJavaObject("java.util.TimeZone");
			throw new AndroidJavaException("java.lang.NoSuchMethodError: " + className + "." + methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
