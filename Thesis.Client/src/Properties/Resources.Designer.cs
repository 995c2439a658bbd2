//------------------------------------------------------------------------------
// Strongly typed access to Properties/Resources.resx, in the form Visual Studio's generator writes it.
//------------------------------------------------------------------------------

namespace Thesis.Client.Properties {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Thesis.Client.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap 按钮背景 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("按钮背景", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap 缩小 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("缩小", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap 关闭 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("关闭", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap 设置 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("设置", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap 飞渡登录窗 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("飞渡登录窗", resourceCulture);
            }
        }
    }
}
