namespace Telvibex.Common.Language.Properties {
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Telvibex.Common.Language.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string amorpher_Thermoplast {
            get {
                return ResourceManager.GetString("amorpher_Thermoplast", resourceCulture);
            }
        }

        public static string amorpher_thermoplastischer_Elastomer {
            get {
                return ResourceManager.GetString("amorpher_thermoplastischer_Elastomer", resourceCulture);
            }
        }

        public static string mesomorpher_Thermoplast {
            get {
                return ResourceManager.GetString("mesomorpher_Thermoplast", resourceCulture);
            }
        }

        public static string teilkristalliner_Thermoplast {
            get {
                return ResourceManager.GetString("teilkristalliner_Thermoplast", resourceCulture);
            }
        }

        public static string teilkristalliner_thermoplastischer_Elastomer {
            get {
                return ResourceManager.GetString("teilkristalliner_thermoplastischer_Elastomer", resourceCulture);
            }
        }

        public static string amorpher_Duroplast {
            get {
                return ResourceManager.GetString("amorpher_Duroplast", resourceCulture);
            }
        }

        public static string Projekt_speichern {
            get {
                return ResourceManager.GetString("Projekt_speichern", resourceCulture);
            }
        }

        public static string Projekt_Daten_speichern {
            get {
                return ResourceManager.GetString("Projekt_Daten_speichern", resourceCulture);
            }
        }
    }
}
