// Stands in for Unity's Android bridge, as far as launching another app goes: the installed packages start
// empty (a host or test adds to them), a package not installed has no launch intent (null) and each launch
// is recorded.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        public static readonly HashSet<string> installedPackages = new HashSet<string>();
        public static readonly List<string> launched = new List<string>();
        readonly string package;

        public AndroidJavaObject(string className, string package = null) { this.package = package; }

        // getPackageManager, or getLaunchIntentForPackage(package).
        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "getPackageManager") return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
            string wanted = (string)args[0];
            if (!installedPackages.Contains(wanted)) return default(T);
            return (T)(object)new AndroidJavaObject("android.content.Intent", wanted);
        }

        // startActivity(intent).
        public void Call(string methodName, params object[] args)
        {
            if (args[0] == null) throw new AndroidJavaException("java.lang.NullPointerException: startActivity with no intent");
            launched.Add(((AndroidJavaObject)args[0]).package);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        // currentActivity.
        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject("android.app.Activity"); }
    }
}
