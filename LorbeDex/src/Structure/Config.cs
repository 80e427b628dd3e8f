using System;
using System.Xml.Serialization;

namespace LorbeDex.Structure
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalvaro.com/LabMUStudio")]
    [System.Xml.Serialization.XmlRootAttribute("config", Namespace="http://www.zalvaro.com/LabMUStudio", IsNullable=false)]
    public class Config {

        private Header headerField;

        private Alias[] modulesField;

        private Alias[] sectionsField;

        private Alias[] roomsField;

        private Link[] layoutField;

        private Access[] accessListField;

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
        [System.Xml.Serialization.XmlArrayItemAttribute("alias", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Alias[] rooms {
            get {
                return this.roomsField;
            }
            set {
                this.roomsField = value;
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("access", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Access[] accessList {
            get {
                return this.accessListField;
            }
            set {
                this.accessListField = value;
            }
        }

        public static Config getXML(string filename)
        {
            Config mconfig = null;

            using(System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {

                System.Xml.Serialization.XmlSerializer xmlSeriliser = new System.Xml.Serialization.XmlSerializer(typeof(Config));

                mconfig = xmlSeriliser.Deserialize(fs) as Config;
            }

            return mconfig;
        }

        public static Config getXML2(System.IO.Stream fileStream)
        {
            Config mconfig = null;

            System.Xml.Serialization.XmlSerializer xmlSeriliser = new System.Xml.Serialization.XmlSerializer(typeof(Config));

            mconfig = xmlSeriliser.Deserialize(fileStream) as Config;
                
            return mconfig;
        }
        public static void setXML(Config obj, string path)
        {
            const string SOAP_ENV = "http://schemas.xmlsoap.org/soap/envelope/";
            const string SOAP_ENC = "http://schemas.xmlsoap.org/soap/encoding/";
            const string SCHEMA_INSTANCE = "http://www.w3.org/2001/XMLSchema-instance";
            const string SCHEMA = "http://www.w3.org/2001/XMLSchema";
            const string NAMESPACE = "http://www.zalvaro.com/LabMUStudio";

            System.Xml.Serialization.XmlSerializer xmlSeriliser = new System.Xml.Serialization.XmlSerializer(obj.GetType());

            System.IO.TextWriter fs = new System.IO.StreamWriter(path);

            System.Xml.Serialization.XmlSerializerNamespaces xmlns = new XmlSerializerNamespaces();
            
            xmlns.Add("SOAP-ENV", SOAP_ENV);
            xmlns.Add("SOAP-ENC", SOAP_ENC);
            xmlns.Add("xsi", SCHEMA_INSTANCE);
            xmlns.Add("xsd", SCHEMA);
            xmlns.Add("ns", NAMESPACE);
            
            xmlSeriliser.Serialize(fs, obj, xmlns);

            fs.Flush();
            fs.Close();
        }

        public static string setXML(Config obj)
        {
            const string SOAP_ENV = "http://schemas.xmlsoap.org/soap/envelope/";
            const string SOAP_ENC = "http://schemas.xmlsoap.org/soap/encoding/";
            const string SCHEMA_INSTANCE = "http://www.w3.org/2001/XMLSchema-instance";
            const string SCHEMA = "http://www.w3.org/2001/XMLSchema";
            const string NAMESPACE = "http://www.zalvaro.com/LabMUStudio";

            System.Xml.Serialization.XmlSerializerNamespaces xmlns = new XmlSerializerNamespaces();

            xmlns.Add("SOAP-ENV", SOAP_ENV);
            xmlns.Add("SOAP-ENC", SOAP_ENC);
            xmlns.Add("xsi", SCHEMA_INSTANCE);
            xmlns.Add("xsd", SCHEMA);
            xmlns.Add("ns", NAMESPACE);

            System.Xml.Serialization.XmlSerializer xmlSeriliser = new System.Xml.Serialization.XmlSerializer(obj.GetType());

            System.IO.Stream stream = new System.IO.MemoryStream();

            // Save xml into a temporary stream
            System.Xml.XmlTextWriter xmlWriter = new System.Xml.XmlTextWriter(stream, System.Text.Encoding.UTF8);
            xmlWriter.Formatting = System.Xml.Formatting.Indented;
            xmlWriter.Indentation = 4;
            xmlSeriliser.Serialize(xmlWriter, obj, xmlns);			       xmlWriter.Flush();
            
            // Read temp stream to string
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            System.IO.StreamReader strReader = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8);
            string output = strReader.ReadToEnd();

            return output;
        }
    }
}
