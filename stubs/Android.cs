// Stand-in for Unity's bridge to the phone's Java side. The phone is a host these machines lack:
// each call that reaches a Java object is written to the console with its arguments.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string javaName;

        internal AndroidJavaObject(string javaName) => this.javaName = javaName;

        public void Call(string methodName, params object[] args) => Console.WriteLine($"Android: {javaName}.{methodName}({string.Join(", ", args)})");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        /// <summary>A static field of the class, as a Java object (here the only kind the game reads).</summary>
        public FieldType GetStatic<FieldType>(string fieldName) => (FieldType)(object)new AndroidJavaObject(fieldName);
    }
}
