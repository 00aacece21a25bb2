/*
 * Wraps an XmlDocument of key/value elements, loaded from a file or parsed from a string. Elements
 * are matched by their key attribute, trimmed and compared case-insensitively, and their value
 * attribute is read or replaced. SetValue writes to FileName at once. SetValue2 changes only
 * memory and needs Save, which writes the file and reloads it.
 */
using System;
using System.Xml;

namespace Updater.Busineslogic
{
    public class XMLHelper
    {
        XmlDocument xmlDocument;

        public XMLHelper()
        {
            xmlDocument = null;
        }

        private string filename = "";
        public XMLHelper(string fileNameOrContent, bool isContent)
        {
            if (!isContent)
            {
                // Assigning FileName loads the file immediately through GetXMLDoc, so a missing or
                // malformed file throws here.
                FileName = fileNameOrContent;
                return;
            }

            xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(fileNameOrContent);
        }
        public string GetValue(string itemName)
        {
            var result = string.Empty;
            // Only direct children of the root element are searched. Nodes lacking a key or value
            // attribute throw and are skipped by the empty catch. An empty string is returned when
            // nothing matches.
            foreach (XmlNode item in xmlDocument.DocumentElement.ChildNodes)
                try
                {
                    if (item.Attributes["key"].Value.Trim().ToLower() == itemName.Trim().ToLower())
                    {
                        result = item.Attributes["value"].Value.Trim();
                        break;
                    }
                }
                catch
                { }
            return result;
        }
        public void SetValue(string itemName, string value)
        {
            foreach (XmlNode item in xmlDocument.DocumentElement.ChildNodes)
                try
                {
                    if (item.Attributes["key"].Value.Trim().ToLower() == itemName.Trim().ToLower())
                    {
                        item.Attributes["value"].Value = value.Trim();
                        break;
                    }
                }
                catch
                { }
            xmlDocument.Save(FileName);
        }
        public void SetValue2(XmlNodeList nodes, string itemName, string value)
        {
            // Recurses into every element's children, so nested entries such as appSettings add
            // elements are reached. The break stops only the current sibling list, so the first
            // match in each list is updated.
            if (nodes == null) nodes = xmlDocument.DocumentElement.ChildNodes;
            foreach (XmlNode item in nodes)
                try
                {
                    if (item.Attributes["key"] != null)
                    {
                        if (item.Attributes["key"].Value.Trim().ToLower() ==
                         itemName.Trim().ToLower())
                        {
                            item.Attributes["value"].Value = value.Trim();
                            break;
                        }
                    }
                    if (item.ChildNodes.Count > 0)
                        SetValue2(item.ChildNodes, itemName, value);
                }
                catch
                { }
           
        }

        public void Save()
        {
            xmlDocument.Save(FileName);
            xmlDocument = GetXMLDoc();
        }
        public XmlDocument GetXMLDoc()
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(FileName);
            }
            catch (Exception ex)
            { throw ex; }
            return doc;
        }

        public string FileName
        {
            get { return filename; }
            set
            {
                filename = value;
                xmlDocument = GetXMLDoc();
            }
        }
    }
}
