namespace sytevel.WV.Framework.FileStore {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://sytevel.pl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://sytevel.pl", IsNullable=false)]
    public partial class translationFile {
        
        private translations translationsField;
        
        private string versionField;
        
        /// <remarks/>
        public translations translations {
            get {
                return this.translationsField;
            }
            set {
                this.translationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://sytevel.pl")]
    public partial class translations {
        
        private translation[] translationField;
        
        private string motherCultureField;
        
        private string foreignCultureField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("translation")]
        public translation[] translation {
            get {
                return this.translationField;
            }
            set {
                this.translationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string motherCulture {
            get {
                return this.motherCultureField;
            }
            set {
                this.motherCultureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string foreignCulture {
            get {
                return this.foreignCultureField;
            }
            set {
                this.foreignCultureField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://sytevel.pl")]
    public partial class translation {
        
        private phrase motherPhraseField;
        
        private phrase foreignPhraseField;
        
        private phrase cotextField;
        
        /// <remarks/>
        public phrase motherPhrase {
            get {
                return this.motherPhraseField;
            }
            set {
                this.motherPhraseField = value;
            }
        }
        
        /// <remarks/>
        public phrase foreignPhrase {
            get {
                return this.foreignPhraseField;
            }
            set {
                this.foreignPhraseField = value;
            }
        }
        
        /// <remarks/>
        public phrase cotext {
            get {
                return this.cotextField;
            }
            set {
                this.cotextField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://sytevel.pl")]
    public partial class phrase {
        
        private orderedWord[] wordField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("word")]
        public orderedWord[] word {
            get {
                return this.wordField;
            }
            set {
                this.wordField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://sytevel.pl")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(orderedWord))]
    public partial class culturedWord {
        
        private string valueField;
        
        private string cultureField;
        
        private bool caseSensitiveField;
        
        private bool caseSensitiveFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string culture {
            get {
                return this.cultureField;
            }
            set {
                this.cultureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool caseSensitive {
            get {
                return this.caseSensitiveField;
            }
            set {
                this.caseSensitiveField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool caseSensitiveSpecified {
            get {
                return this.caseSensitiveFieldSpecified;
            }
            set {
                this.caseSensitiveFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://sytevel.pl")]
    public partial class orderedWord : culturedWord {
        
        private int idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
}
