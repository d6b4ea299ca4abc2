//------------------------------------------------------------------------------
// Images of the program's buttons and placeholders, read from DICOMPSResources.resx.
//------------------------------------------------------------------------------

namespace DICOMPrintStudio {
    
    internal class DICOMPSResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DICOMPrintStudio.DICOMPSResources", typeof(DICOMPSResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap blur_tool {
            get {
                object obj = ResourceManager.GetObject("blur_tool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap btnDeleteImage {
            get {
                object obj = ResourceManager.GetObject("btnDeleteImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap btnFindPatient {
            get {
                object obj = ResourceManager.GetObject("btnFindPatient", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap btnNewPatient {
            get {
                object obj = ResourceManager.GetObject("btnNewPatient", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap btnPatient {
            get {
                object obj = ResourceManager.GetObject("btnPatient", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap btnRotate {
            get {
                object obj = ResourceManager.GetObject("btnRotate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap btnRotate_ccw {
            get {
                object obj = ResourceManager.GetObject("btnRotate_ccw", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap btnSaveTool {
            get {
                object obj = ResourceManager.GetObject("btnSaveTool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap default_user {
            get {
                object obj = ResourceManager.GetObject("default_user", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap duplicate {
            get {
                object obj = ResourceManager.GetObject("duplicate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap equalize_tool {
            get {
                object obj = ResourceManager.GetObject("equalize_tool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap exportar {
            get {
                object obj = ResourceManager.GetObject("exportar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap flip {
            get {
                object obj = ResourceManager.GetObject("flip", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap fotoUsuario {
            get {
                object obj = ResourceManager.GetObject("fotoUsuario", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap go_left_ovr {
            get {
                object obj = ResourceManager.GetObject("go_left_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap go_right_ovr {
            get {
                object obj = ResourceManager.GetObject("go_right_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap heatmap_tool {
            get {
                object obj = ResourceManager.GetObject("heatmap_tool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap invert_tool {
            get {
                object obj = ResourceManager.GetObject("invert_tool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap mais {
            get {
                object obj = ResourceManager.GetObject("mais", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap menos {
            get {
                object obj = ResourceManager.GetObject("menos", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap open_tool {
            get {
                object obj = ResourceManager.GetObject("open_tool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap preloader {
            get {
                object obj = ResourceManager.GetObject("preloader", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap red_transp {
            get {
                object obj = ResourceManager.GetObject("red_transp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap reload {
            get {
                object obj = ResourceManager.GetObject("reload", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap scanTool {
            get {
                object obj = ResourceManager.GetObject("scanTool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap sharpen_tool {
            get {
                object obj = ResourceManager.GetObject("sharpen_tool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap stop_scan {
            get {
                object obj = ResourceManager.GetObject("stop_scan", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap unsharp_tool {
            get {
                object obj = ResourceManager.GetObject("unsharp_tool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zoom_tool {
            get {
                object obj = ResourceManager.GetObject("zoom_tool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zoom_tool_checked {
            get {
                object obj = ResourceManager.GetObject("zoom_tool_checked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
