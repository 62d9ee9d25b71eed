/*
 * XML serialization shapes for the product list: a Products root holds Product groups, each with a
 * PlatformGroup attribute and Platform elements whose data are all string attributes. The view
 * model fills or overwrites several of them after reading, including IsInstalled ("True" or
 * "False"), LatestVersion, DownloadLink and CurrentVersion.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Launcher.Model
{
    [XmlRoot(ElementName = "Platform")]
    public class PlatformInfo
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }
        [XmlAttribute(AttributeName = "RegistryEntry")]
        public string RegistryEntry { get; set; }
        [XmlAttribute(AttributeName = "ShortName")]
        public string ShortName { get; set; }
        [XmlAttribute(AttributeName = "FTLink")]
        public string FTLink { get; set; }
        [XmlAttribute(AttributeName = "IsInstalled")]
        public string IsInstalled { get; set; }
        [XmlAttribute(AttributeName = "LatestVersion")]
        public string LatestVersion { get; set; }
        [XmlAttribute(AttributeName = "DownloadLink")]
        public string DownloadLink { get; set; }
        [XmlAttribute(AttributeName = "PlatformDescription")]
        public string PlatformDescription { get; set; }
        [XmlAttribute(AttributeName = "CurrentVersion")]
        public string CurrentVersion { get; set; }
    }

    [XmlRoot(ElementName = "Products")]
    public class Products
    {
        public Products()
        {
            // Starts with an empty list so a Products that is never filled still binds as no
            // groups.
            Product = new List<Product>();
        }

        [XmlElement(ElementName = "Product")]
        public List<Product> Product { get; set; }
    }
    public class Product
    {
        [XmlElement(ElementName = "Platform")]
        public List<PlatformInfo> Platform { get; set; }
        [XmlAttribute(AttributeName = "PlatformGroup")]
        public string PlatformGroup { get; set; }
    }
}
