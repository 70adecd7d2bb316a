// Stand-in for Unity's bridge to the game's Java plugin on a phone (UnityEngine). Each call is
// logged with its arguments; a call that returns answers default: no network, no reward ad,
// nothing installed, nothing bought.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaClass : IDisposable
    {
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }

        public void CallStatic(string methodName, params object[] args) =>
            Debug.Log($"{className}.{methodName}({string.Join(", ", args.Select(a => a?.ToString()))})");

        public T CallStatic<T>(string methodName, params object[] args)
        {
            CallStatic(methodName, args);
            return default;
        }

        public void Dispose() { }
    }
}
