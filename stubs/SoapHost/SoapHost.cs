// Part of the stand-ins (stubs/): a small SOAP 1.1 document/literal-wrapped host on HttpListener, for the servers
// that can't be had here. The generated client proxy class is the one description of every operation.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace Stubs.Soap
{
    /// <summary>
    /// Answers a SOAP client proxy's calls with the public methods of a service object: a request named by the first
    /// element of soap:Body calls the service method of the same name and parameter types as the proxy method, and the
    /// reply holds its return value and out parameters. The service is called one request at a time.
    /// </summary>
    public sealed class SoapHost : IDisposable
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        sealed class Operation
        {
            public MethodInfo Target;
            public XmlSerializer Request, Response;
            public string ResponseName, ResponseNs;
        }

        readonly object service;
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, Operation> operations = new Dictionary<string, Operation>();
        Thread loop;

        /// <param name="proxyType">the generated client proxy (a SoapHttpClientProtocol with SoapDocumentMethod methods)</param>
        /// <param name="service">the object whose public methods answer the operations</param>
        /// <param name="prefix">the HttpListener prefix, e.g. "http://127.0.0.1:9090/"</param>
        public SoapHost(Type proxyType, object service, string prefix)
        {
            this.service = service;
            listener.Prefixes.Add(prefix);
            var binding = (WebServiceBindingAttribute)Attribute.GetCustomAttribute(proxyType, typeof(WebServiceBindingAttribute));
            string defaultNs = binding?.Namespace ?? "http://tempuri.org/";
            var importer = new XmlReflectionImporter(defaultNs);
            foreach (MethodInfo m in proxyType.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                var a = (SoapDocumentMethodAttribute)Attribute.GetCustomAttribute(m, typeof(SoapDocumentMethodAttribute));
                ParameterInfo[] ps = m.GetParameters();
                MethodInfo target = service.GetType().GetMethod(m.Name, ps.Select(p => p.ParameterType).ToArray());
                if (a == null || target == null)
                    continue;
                var ins = ps.Where(p => !p.IsOut).Select(p => Member(p.Name, p.ParameterType, p));
                var outs = ps.Where(p => p.IsOut).Select(p => Member(p.Name, p.ParameterType.GetElementType(), p));
                if (m.ReturnType != typeof(void))
                    outs = new[] { Member(m.Name + "Result", m.ReturnType, m.ReturnTypeCustomAttributes) }.Concat(outs);
                var op = new Operation
                {
                    Target = target,
                    ResponseName = string.IsNullOrEmpty(a.ResponseElementName) ? m.Name + "Response" : a.ResponseElementName,
                    ResponseNs = a.ResponseNamespace ?? defaultNs,
                };
                string requestName = string.IsNullOrEmpty(a.RequestElementName) ? m.Name : a.RequestElementName;
                op.Request = Serializer(importer.ImportMembersMapping(requestName, a.RequestNamespace ?? defaultNs, ins.ToArray(), true));
                op.Response = Serializer(importer.ImportMembersMapping(op.ResponseName, op.ResponseNs, outs.ToArray(), true));
                operations[requestName] = op;
            }
        }

        /// <summary>Starts listening; requests are answered on a background thread until Dispose.</summary>
        public void Start()
        {
            listener.Start();
            loop = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { break; }
                    ThreadPool.QueueUserWorkItem(_ => Serve(context));
                }
            }) { IsBackground = true };
            loop.Start();
        }

        public void Dispose()
        {
            if (listener.IsListening)
                listener.Stop();
            listener.Close();
        }

        /// <summary>A loopback TCP port that is free now.</summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        static XmlReflectionMember Member(string name, Type type, ICustomAttributeProvider attributes) =>
            new XmlReflectionMember { MemberName = name, MemberType = type, XmlAttributes = new XmlAttributes(attributes) };

        static XmlSerializer Serializer(XmlMembersMapping mapping) => XmlSerializer.FromMappings(new XmlMapping[] { mapping })[0];

        void Serve(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                var request = new XmlDocument();
                request.Load(context.Request.InputStream);
                XmlElement call = request.GetElementsByTagName("Body", SoapNs).OfType<XmlElement>().FirstOrDefault()
                    ?.ChildNodes.OfType<XmlElement>().FirstOrDefault();
                // An unknown operation, or a request with no element inside soap:Body, gets status
                // 500 with an empty body here, not the soap:Fault envelope that the SOAP 1.1
                // standard puts in a 500 reply.
                if (call == null || !operations.TryGetValue(call.LocalName, out Operation op))
                {
                    Console.Error.WriteLine("SoapHost: unknown operation " + call?.LocalName);
                    response.StatusCode = 500;
                    return;
                }
                byte[] reply = Answer(op, call);
                response.StatusCode = 200;
                response.ContentType = "text/xml; charset=utf-8";
                response.ContentLength64 = reply.Length;
                response.OutputStream.Write(reply, 0, reply.Length);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("SoapHost: " + e);
                response.StatusCode = 500;
            }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }

        /// <summary>The reply envelope; an exception of the service is logged and answered with an empty wrapper.</summary>
        byte[] Answer(Operation op, XmlElement call)
        {
            // Unlike a SOAP 1.1 server, which answers a failed call with a soap:Fault element and
            // HTTP status 500, this host logs the service's exception and still replies with
            // status 200 and an empty response wrapper. The client proxy therefore gets no
            // exception for a failed call.
            object[] values = null;
            try
            {
                var ins = (object[])op.Request.Deserialize(new XmlNodeReader(call));
                ParameterInfo[] ps = op.Target.GetParameters();
                var args = new object[ps.Length];
                for (int i = 0, k = 0; i < ps.Length; i++)
                    args[i] = ps[i].IsOut ? null : ins[k++];
                object result;
                lock (operations)
                    result = op.Target.Invoke(service, args);
                var outs = ps.Where(p => p.IsOut).Select(p => args[p.Position]);
                values = (op.Target.ReturnType == typeof(void) ? outs : new[] { result }.Concat(outs)).ToArray();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("SoapHost: " + call.LocalName + ": " + (e.InnerException ?? e));
            }
            var buffer = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartDocument();
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteStartElement("soap", "Body", SoapNs);
                if (values != null)
                    op.Response.Serialize(w, values);
                else
                {
                    w.WriteStartElement(op.ResponseName, op.ResponseNs);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return buffer.ToArray();
        }
    }
}
