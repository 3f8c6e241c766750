namespace mySkyDrive.Properties {
    /// <summary>
    ///   一個強類型的資源類別，用於查詢當地語系化的字串等等。
    /// </summary>
    // 這個類別是自動產生的，是利用 StronglyTypedResourceBuilder
    // 類別透過工具 (例如 ResGen 或 Visual Studio) 自動產生的。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後重新執行 ResGen
    // (利用 /str 選項)，或重建 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取資源管理員。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("mySkyDrive.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，用於所有資源查閱的文化特性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap ajax_loader {
            get {
                object obj = ResourceManager.GetObject("ajax_loader", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap delete {
            get {
                object obj = ResourceManager.GetObject("delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap down {
            get {
                object obj = ResourceManager.GetObject("down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap folder_add {
            get {
                object obj = ResourceManager.GetObject("folder_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap folder_edit {
            get {
                object obj = ResourceManager.GetObject("folder_edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap folder_next {
            get {
                object obj = ResourceManager.GetObject("folder_next", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap folder_remove {
            get {
                object obj = ResourceManager.GetObject("folder_remove", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap info {
            get {
                object obj = ResourceManager.GetObject("info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap page_add {
            get {
                object obj = ResourceManager.GetObject("page_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap page_copy {
            get {
                object obj = ResourceManager.GetObject("page_copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap page_down {
            get {
                object obj = ResourceManager.GetObject("page_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap page_edit {
            get {
                object obj = ResourceManager.GetObject("page_edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap page_next {
            get {
                object obj = ResourceManager.GetObject("page_next", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap page_remove {
            get {
                object obj = ResourceManager.GetObject("page_remove", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap page_up {
            get {
                object obj = ResourceManager.GetObject("page_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap play {
            get {
                object obj = ResourceManager.GetObject("play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap process {
            get {
                object obj = ResourceManager.GetObject("process", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap repeat {
            get {
                object obj = ResourceManager.GetObject("repeat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap stop {
            get {
                object obj = ResourceManager.GetObject("stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap stop162 {
            get {
                object obj = ResourceManager.GetObject("stop162", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap storage_normalFill {
            get {
                object obj = ResourceManager.GetObject("storage_normalFill", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap up {
            get {
                object obj = ResourceManager.GetObject("up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ((System.Drawing.Bitmap)(resourceObject)) 的 System.Drawing.Bitmap 類型當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap Windows_Live_64 {
            get {
                object obj = ResourceManager.GetObject("Windows_Live_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
