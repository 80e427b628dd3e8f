/*
 * Plain serializable data classes with no logic. XmlSerializer reads and writes each public field
 * by reflection, and each field becomes a child element with the field's own name, so renaming a
 * field changes the XML format and old files will no longer read into it.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace LorbeDex.Structure
{
    // Element types of the configuration, room and module XML files (Config.cs, Room.cs, Module.Designer.cs),
    // in the form xsd.exe gives them: children unqualified, types in the files' namespace.

    [Serializable]
    [XmlType(Namespace = "http://www.zalvaro.com/LabMUStudio")]
    public class Header
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string id;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string name;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string type;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string description;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string url;
        /// <summary>
        /// XmlSerializer writes a bool as "true" or "false". When reading, text that is not a valid
        /// xs:boolean value makes deserialization throw, and a missing element leaves the field
        /// false.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public bool isPublic;
    }

    [Serializable]
    [XmlType(Namespace = "http://www.zalvaro.com/LabMUStudio")]
    public class Alias
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string id;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string name;
        /// <summary>
        /// The array is written as a wrapper element named accessList with one access child per
        /// entry. IsNullable false means null entries are left out rather than written as nil, and
        /// a missing wrapper leaves the array null.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified)]
        [XmlArrayItem("access", Form = XmlSchemaForm.Unqualified, IsNullable = false)]
        public Access[] accessList;
    }

    [Serializable]
    [XmlType(Namespace = "http://www.zalvaro.com/LabMUStudio")]
    public class Access
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string username;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public bool operation;
    }

    [Serializable]
    [XmlType(Namespace = "http://www.zalvaro.com/LabMUStudio")]
    public class Link
    {
        /// <summary>
        /// Both ends are plain id strings, and nothing here checks that they name an existing
        /// input, output or module.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string source;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string target;
    }

    [Serializable]
    [XmlType(Namespace = "http://www.zalvaro.com/LabMUStudio")]
    public class Input
    {
        /// <summary>
        /// IOShape builds its port from id, type and name only, so pos matters just to whatever
        /// orders the inputs.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string id;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string name;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string type;
        /// <summary>
        /// A missing pos element leaves 0, and text that is not an integer makes deserialization
        /// throw.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public int pos;
    }

    [Serializable]
    [XmlType(Namespace = "http://www.zalvaro.com/LabMUStudio")]
    public class Output
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string id;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string name;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string type;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public int pos;
    }

    [Serializable]
    [XmlType(Namespace = "http://www.zalvaro.com/LabMUStudio")]
    public class Section
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.zalvaro.com/LabMUStudio")]
    public class Param
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string id;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string type;
        /// <summary>
        /// The limits and the default are kept as text whatever the parameter type, so each user
        /// must parse them according to type.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string minimumValue;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string maximumValue;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string defaultValue;
    }
}
