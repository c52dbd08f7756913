// Stand-in for Unity's bridge to Android's Java classes (AndroidJavaClass, AndroidJavaObject). No
// Android device is here: each call is recorded on its object, and startActivity prints the intent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public readonly string className;
        public readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args) => this.className = className;

        public void Call(string methodName, params object[] args)
        {
            Record(methodName, args);
            if (methodName == "startActivity") Console.WriteLine("startActivity " + args[0]);
        }

        /// <summary>Java's setters return their object, so a call hands back this one.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return this is T self ? self : default(T);
        }

        public T GetStatic<T>(string fieldName) => Make<T>(className + "." + fieldName);

        public T CallStatic<T>(string methodName, params object[] args) =>
            Make<T>(className + "." + methodName + "(" + string.Join(", ", args) + ")");

        private static T Make<T>(string value) =>
            (T)(typeof(T) == typeof(string) ? value : (object)new AndroidJavaObject(value));

        private void Record(string methodName, object[] args) =>
            calls.Add(methodName + "(" + string.Join(", ", args.Select(a => a.ToString())) + ")");

        public override string ToString() => calls.Count == 0 ? className : className + " {" + string.Join(", ", calls) + "}";
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
