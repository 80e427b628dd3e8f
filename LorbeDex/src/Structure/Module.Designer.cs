using System.Xml.Serialization;
using System;
using System.IO;
using System.Text;
using System.Xml.Schema;
using System.Xml;
using System.Web.Services.Protocols;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;
namespace LorbeDex.Structure {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalvaro.com/LabMUStudio")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("module", Namespace="http://www.zalvaro.com/LabMUStudio", IsNullable=false)]
    public class Module {
        private Header headerField;
        private Input[] inputsField;
        private Output[] outputsField;
        private Param[] paramsField;

        public static Module getXML(String filename)
        {
            Module module = null;
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                XmlSerializer xser = new XmlSerializer(typeof(Module));
                module = xser.Deserialize(fs) as Module;
            }
            return module;
         
        }
        public static Module getXML2(Stream fileStream)
        {
            Module module = null;
            XmlSerializer xser = new XmlSerializer(typeof(Module));
            module = xser.Deserialize(fileStream) as Module;
            return module;

        }

        public static Module getXMLPrueba(String filename)
        {
            Module module = null;
            byte[] byteArray = Encoding.UTF8.GetBytes(filename);
            using (Stream stream = new MemoryStream(byteArray))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Module));
                module = serializer.Deserialize(stream) as Module;
            }
            return module;
        }
        public static void setXML(Module obj, string path)
        {
            XmlSerializer xser = new XmlSerializer(obj.GetType());
            TextWriter xtw = new StreamWriter(path);
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("SOAP-ENV", "http://schemas.xmlsoap.org/soap/envelope/");
            ns.Add("SOAP-ENC", "http://schemas.xmlsoap.org/soap/encoding/");
            ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            ns.Add("xsd", "http://www.w3.org/2001/XMLSchema");
            ns.Add("ns", "http://www.zalvaro.com/LabMUStudio");

            xser.Serialize(xtw, obj, ns);
            xtw.Flush();
            xtw.Close();
        }

        public static string setXML(Module obj)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("SOAP-ENV", "http://schemas.xmlsoap.org/soap/envelope/");
            ns.Add("SOAP-ENC", "http://schemas.xmlsoap.org/soap/encoding/");
            ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            ns.Add("xsd", "http://www.w3.org/2001/XMLSchema");
            ns.Add("ns", "http://www.zalvaro.com/LabMUStudio");

            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            Stream stream = new MemoryStream();
            // A XmlTextWriter uses an external stream
            XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);

            // Set the desired formatting
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 4;

            // Write the object's XML into the stream
            serializer.Serialize(writer, obj, ns);  
            writer.Flush();  

            stream.Seek(0, SeekOrigin.Begin);  
            StreamReader sr = new StreamReader(stream, Encoding.UTF8);       
            string str = sr.ReadToEnd();   
            return str;

        }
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
        [System.Xml.Serialization.XmlArrayItemAttribute("param", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Param[] @params {
            get {
                return this.paramsField;
            }
            set {
                this.paramsField = value;
            }
        }
    }
}
