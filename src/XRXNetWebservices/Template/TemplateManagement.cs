namespace XRXNetWebservices.Template
{
    [System.Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obrefen.com/webservices/office/template_management/1/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    public class RestoreDefaultTemplateRequest
    {
        private int priorChecksumField;
        private string passwordField;
        private string serviceNameField;

        public int priorChecksum
        {
            get
            {
                return this.priorChecksumField;
            }
            set
            {
                this.priorChecksumField = value;
            }
        }

        public string password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string serviceName
        {
            get
            {
                return this.serviceNameField;
            }
            set
            {
                this.serviceNameField = value;
            }
        }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obrefen.com/webservices/office/template_management/1/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    public class ReplaceDefaultTemplateRequest
    {
        private int priorChecksumField;
        private string templateContentField;
        private string passwordField;
        private string serviceNameField;

        public int priorChecksum
        {
            get
            {
                return this.priorChecksumField;
            }
            set
            {
                this.priorChecksumField = value;
            }
        }

        public string templateContent
        {
            get
            {
                return this.templateContentField;
            }
            set
            {
                this.templateContentField = value;
            }
        }

        public string password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string serviceName
        {
            get
            {
                return this.serviceNameField;
            }
            set
            {
                this.serviceNameField = value;
            }
        }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obrefen.com/webservices/office/template_management/1/")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    public class GetDefaultTemplateRequest
    {
        private string serviceNameField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string serviceName
        {
            get
            {
                return this.serviceNameField;
            }
            set
            {
                this.serviceNameField = value;
            }
        }
    }

    [System.Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obrefen.com/webservices/office/template_management/1/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    public class VoidResponse
    {
    }
}
