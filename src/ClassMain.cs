/*
 * Converts the XML file named by the first argument into indented JSON and writes it as UTF-8 to
 * the path in the second argument. The text is parsed by XDocument first, then loaded into an
 * XmlDocument for Newtonsoft's serializer.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json;


namespace edwhxml2json
{
    class ClassMain
    {
        static void Main(string[] args)
        {
            string output = "Error";

            try
            {
                XmlDocument document = new XmlDocument();
                string sourceFile;
                // ISO-8859-1 maps every byte to one character, so decoding cannot fail on any byte
                // value.
                using (var sr = new StreamReader(args[0], Encoding.GetEncoding("iso-8859-1")))
                {
                    sourceFile = sr.ReadToEnd();
                }
                // Moet eerst deze stap omdat de edwh-xml defect is.
                XDocument xd = XDocument.Parse(sourceFile);
                xd.Declaration = null;
                document.LoadXml(xd.ToString());
                output = JsonConvert.SerializeXmlNode(document, Newtonsoft.Json.Formatting.Indented);


                using (var sw = new StreamWriter(File.Open(args[1], FileMode.Create), Encoding.UTF8))
                {
                    sw.Write(output);
                }


            }
            catch (Exception ex)
            {
                output = "Error " + ex.Message;
                // Any failure ends up here, including missing arguments, and File.CreateText
                // replaces earlier error text in the working directory.
                using (StreamWriter sw = File.CreateText("jsonerror.txt"))
                {
                    sw.WriteLine(output);
                }
            }

        }
    }
}
