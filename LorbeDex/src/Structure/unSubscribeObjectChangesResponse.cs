namespace LorbeDex.Structure
{
    using LorbeDex.Services;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zalvaro.com/LabMUStudio")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.zalvaro.com/LabMUStudio", IsNullable=false)]
    public class unSubscribeObjectChangesResponse {
        
        private ServiceResult resultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
}
