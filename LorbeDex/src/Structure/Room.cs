namespace LorbeDex.Structure
{
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalvaro.com/LabMUStudio")]
    [System.Xml.Serialization.XmlRootAttribute("room", Namespace="http://www.zalvaro.com/LabMUStudio", IsNullable=false)]
    public class Room {
        
        private Header headerField;
        
        private Alias[] modulesField;
        
        private Alias[] sectionsField;
        
        private Input[] inputsField;
        
        private Output[] outputsField;
        
        private Link[] layoutField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Header header {
            get {
                return this.headerField;
            }
            set {
                this.headerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("alias", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Alias[] modules {
            get {
                return this.modulesField;
            }
            set {
                this.modulesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("alias", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Alias[] sections {
            get {
                return this.sectionsField;
            }
            set {
                this.sectionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("input", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Input[] inputs {
            get {
                return this.inputsField;
            }
            set {
                this.inputsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Output[] outputs {
            get {
                return this.outputsField;
            }
            set {
                this.outputsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("link", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Link[] layout {
            get {
                return this.layoutField;
            }
            set {
                this.layoutField = value;
            }
        }

        public static Room getXML(Stream fileStream)
        {
            Room obj = null;

            XmlSerializer xm = new XmlSerializer(typeof(Room));
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(fileStream, settings))
            {
                obj = xm.Deserialize(reader) as Room;
            }

            return obj;
        }

        public static string setXML(Room obj)
        {
            XmlSerializerNamespaces _namespaces = new XmlSerializerNamespaces();
            _namespaces.Add("SOAP-ENV", "http://schemas.xmlsoap.org/soap/envelope/");
            _namespaces.Add("SOAP-ENC", "http://schemas.xmlsoap.org/soap/encoding/");
            _namespaces.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            _namespaces.Add("xsd", "http://www.w3.org/2001/XMLSchema");
            _namespaces.Add("ns", "http://www.zalvaro.com/LabMUStudio");
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            Stream _stream = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(_stream, Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 4;
            serializer.Serialize(writer, obj, _namespaces);
            writer.Flush();
            _stream.Seek(0, SeekOrigin.Begin);
            StreamReader sWriter = new StreamReader(_stream, Encoding.UTF8);
            string str = sWriter.ReadToEnd();
            return str;
        }
    }

    
}
