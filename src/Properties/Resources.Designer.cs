namespace DevServerApp.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class for Resources.resx.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DevServerApp.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap server_ok {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("server_ok"); }
        }

        internal static System.Drawing.Bitmap server_forbidden {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("server_forbidden"); }
        }

        internal static System.Drawing.Icon server_ok1 {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("server_ok1"); }
        }

        internal static System.Drawing.Icon server_forbidden1 {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("server_forbidden1"); }
        }

        internal static byte[] TcpServ {
            get { return (byte[])ResourceManager.GetObject("TcpServ"); }
        }
    }
}
