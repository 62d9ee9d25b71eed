/*
 * Updates one value in InstallInfo.xml in the working directory by loading it, writing the text
 * into the first element with the given tag, or into a named child of that element, and saving it
 * back. Errors during the update are logged to InstallInfo.log.
 */
using System;
using System.IO;
using System.Xml;

namespace InstallInfoGenerator
{
    class XMLParser
    {
        // Parses the Xml file and stores the given value in the specified tag.
        public void XMLParses(string tagname, string child, string nodeValue)
        {
            // A null value leaves the file untouched, and nothing is loaded or saved.
            if (nodeValue != null)
            {
                XmlNode node;
                string fileName = "InstallInfo.xml";
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                // This is outside the try, so a missing or malformed file throws to the caller.
                xmlDoc.Load(fileName);
                try
                {
                    node = xmlDoc.GetElementsByTagName(tagname)[0];
                    if (child.Equals(""))
                    {
                        node.InnerText = nodeValue;
                    }
                    else
                    {
                        XmlNodeList nodes = xmlDoc.SelectNodes("//" + tagname);
                        if (nodes.Count > 0)
                        {
                            // If the first match lacks this child, the indexer yields null and the
                            // resulting exception is caught and logged.
                            nodes[0][child].InnerText = nodeValue;
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (File.Exists("InstallInfo.log"))
                    {
                        File.AppendAllText("InstallInfo.log", "\r\n\r\nDate Time : " + DateTime.Now.ToString()
                            + "\r\n\r\nError Details : " + ex.Message.ToString() + "\r\n\r\n" + new string('*', 65));
                    }
                    else
                    {
                        File.WriteAllText("InstallInfo.log", "Date Time : " + DateTime.Now.ToString() + "\r\n\r\nError Details : "
                            + ex.Message.ToString() + "\r\n\r\n" + new string('*', 65));
                    }
                }
                // Runs even after a logged failure, rewriting the file without the change.
                xmlDoc.Save(fileName);
            }
        }
    }
}
