// Stand-in for Android's Android.Net, Android.OS, Android.Runtime and Android.Views namespaces, only
// the members the game calls.
using System;

namespace Android.Net
{
    /// <summary>
    /// Keeps only the text, for ToString; Android's Uri also exposes scheme, host and path.
    /// </summary>
    public class Uri
    {
        private readonly string address;

        private Uri(string address)
        {
            this.address = address;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return address;
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Views
{
    public class View
    {
    }
}
