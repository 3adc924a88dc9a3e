namespace Pen_Pad.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Pen_Pad.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap CH1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CH1")));
            }
        }
        
        internal static System.Drawing.Bitmap EN {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EN")));
            }
        }
    }
}
