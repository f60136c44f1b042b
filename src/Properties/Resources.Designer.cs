namespace JalvaLin.Properties
{
    /// <summary>
    ///   Klasa zasobu wymagająca określonego typu do wyszukiwania ciągów zlokalizowanych itp.
    /// </summary>
    // Ta klasa została wygenerowana automatycznie za pomocą narzędzia StronglyTypedResourceBuilder
    // klasy za pomocą narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć członka, edytuj plik ResX, a następnie ponownie uruchom narzędzie ResGen
    // z opcją /str lub ponownie utwórz projekt programu VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JalvaLin.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania właściwość CurrentUICulture wątku bieżącego przy użyciu
        ///   tego zasobu wyszukiwania klasy.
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
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon JalvaLin_ico {
            get {
                object obj = ResourceManager.GetObject("JalvaLin_ico", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do {&quot;translationStructure&quot;: {
        ///    &quot;orderingModeName&quot;: &quot;Compatible&quot;,
        ///    &quot;version&quot;: &quot;4&quot;
        ///  },
        ///  &quot;Gui&quot;: {
        ///    &quot;Application&quot;: &quot;PelvaTra® - Menadżer licencji&quot;,
        ///    &quot;SresultsTitle&quot;: &quot;Wyniki procesu&quot;,
        ///    &quot;Menu&quot;: {
        ///      &quot;Actions&quot;: {
        ///        &quot;Offline&quot;: &quot;Praca offline&quot;,
        ///        &quot;OfflineRequest&quot;: &quot;Żądanie licencji offline&quot;,
        ///        &quot;OfflineReturn&quot;: &quot;Zwrócenie licencji offline&quot;,
        ///        &quot;OfflineRead&quot;: &quot;Wczytaj plik odpowiedzi&quot;,
        ///        &quot;Diag [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string JalvaLin_translation {
            get {
                return ResourceManager.GetString("JalvaLin_translation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BlueCircleIcon {
            get {
                object obj = ResourceManager.GetObject("BlueCircleIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GreenCircleIcon {
            get {
                object obj = ResourceManager.GetObject("GreenCircleIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap InvalidIcon {
            get {
                object obj = ResourceManager.GetObject("InvalidIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OfflineInfoIcon {
            get {
                object obj = ResourceManager.GetObject("OfflineInfoIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RedCircleIcon {
            get {
                object obj = ResourceManager.GetObject("RedCircleIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SwitchOffBlueIcon {
            get {
                object obj = ResourceManager.GetObject("SwitchOffBlueIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SwitchOffDisabledIcon {
            get {
                object obj = ResourceManager.GetObject("SwitchOffDisabledIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SwitchOffIcon {
            get {
                object obj = ResourceManager.GetObject("SwitchOffIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SwitchOnBlueIcon {
            get {
                object obj = ResourceManager.GetObject("SwitchOnBlueIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SwitchOnDisabledIcon {
            get {
                object obj = ResourceManager.GetObject("SwitchOnDisabledIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SwitchOnIcon {
            get {
                object obj = ResourceManager.GetObject("SwitchOnIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ValidIcon {
            get {
                object obj = ResourceManager.GetObject("ValidIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
