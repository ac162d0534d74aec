namespace PointPerfectViewer.Properties {

    /// <summary>
    ///   A strongly-typed resource class for Properties/Resources.resx.
    /// </summary>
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
                    resourceMan = new global::System.Resources.ResourceManager("PointPerfectViewer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        private static System.Drawing.Bitmap Image(string name) {
            return ((System.Drawing.Bitmap)(ResourceManager.GetObject(name, resourceCulture)));
        }

        internal static System.Drawing.Bitmap settings => Image("settings");
        internal static System.Drawing.Bitmap connected_plug_icon => Image("connected_plug_icon");
        internal static System.Drawing.Bitmap disconnect_plug_icon => Image("disconnect_plug_icon");
        internal static System.Drawing.Bitmap create_icon => Image("create_icon");
        internal static System.Drawing.Bitmap delete_icon => Image("delete_icon");
        internal static System.Drawing.Bitmap bug_red => Image("bug_red");
        internal static System.Drawing.Bitmap _gnssButton_Image => Image("_gnssButton_Image");
        internal static System.Drawing.Bitmap _imuButton_Image => Image("_imuButton_Image");
        internal static System.Drawing.Bitmap _nmeaButton_Image => Image("_nmeaButton_Image");
        internal static System.Drawing.Bitmap _sigInf_Image => Image("_sigInf_Image");
    }
}
