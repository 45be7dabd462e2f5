namespace LANNERIX.Client.Common.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("LANNERIX.Client.Common.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   The client's signing certificate (PKCS#12, DSA key, empty password).
        /// </summary>
        internal static byte[] iRefer_nop_pfx {
            get {
                return ((byte[])(ResourceManager.GetObject("iRefer_nop_pfx")));
            }
        }
    }
}
