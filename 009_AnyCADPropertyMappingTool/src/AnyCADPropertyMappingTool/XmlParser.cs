/*
 * Loads and saves the property mapping XML between a file and a collection of PropertyItem
 * objects. Load clears the given collection and fills it with one item per property node, taking
 * source names from that node's children. Save rewrites the property nodes of an existing file
 * from the collection and leaves the rest of the document as it was. Element names, attribute
 * names and XPath queries all come from resources, so the two methods share one file layout. Both
 * return false on any exception.
 */
using System;
using System.Linq;
using System.Xml;
using System.Collections.ObjectModel;
using System.Windows;
using AnyCADPropertyMappingTool.Properties;

namespace AnyCADPropertyMappingTool
{
    public class XmlParser
    {
        public static bool Load(string fileName, ObservableCollection<PropertyItem> propertyList)
        {
            try
            {
                if(propertyList == null)
                {
                    propertyList = new ObservableCollection<PropertyItem>();
                }
                // Cleared before parsing, so a failure partway through leaves only the items read
                // so far.
                propertyList.Clear();
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, external entities and DTD references in the file are not
                // fetched.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(fileName);
                XmlNode propertyMapNode = xmlDocument.SelectSingleNode(Resources.PropertiesMapNode);
                // A file without the map node makes propertyMapNode null; the resulting exception
                // makes Load return false.
                XmlNodeList propertyNodes = propertyMapNode.SelectNodes(Resources.PropertyNode);
                foreach (XmlNode propertyNode in propertyNodes)
                {
                    PropertyItem property = new PropertyItem();
                    XmlElement propertyElement = (XmlElement)propertyNode;
                    property.InventorProperty = propertyElement.GetAttribute(Resources.PropertyNodeName).ToString();
                    try
                    {
                        // The display text comes from the WPF application resources, keyed by the
                        // property name. A FindResource miss throws
                        // ResourceReferenceKeyNotFoundException, and that property is then skipped
                        // entirely.
                        property.InventorPropertyString = Application.Current.FindResource(property.InventorProperty).ToString();
                    }
                    catch(ResourceReferenceKeyNotFoundException ex)
                    {
                        continue;
                    }
                    XmlNodeList sourceNodes = propertyNode.SelectNodes(Resources.SourceNode);
                    foreach (XmlNode sourceNode in sourceNodes)
                    {
                        XmlElement sourceElement = (XmlElement)sourceNode;
                        // Goes through AddAnyCADProperty, so missing attributes (GetAttribute
                        // returns empty) and duplicates are dropped.
                        property.AddAnyCADProperty(sourceElement.GetAttribute(Resources.SourceNodeName).ToString());
                    }
                    propertyList.Add(property);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        public static bool Save(string fileName, ObservableCollection<PropertyItem> propertyList)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                // The file must already exist and contain the map node; only its property nodes
                // are replaced.
                xmlDocument.Load(fileName);
                XmlNode propertyMapNode = xmlDocument.SelectSingleNode(Resources.PropertiesMapNode);
                XmlNodeList propertyNodes = propertyMapNode.SelectNodes(Resources.PropertyNode);
                // Copied to a list first so that removing nodes does not disturb enumeration of
                // the query result.
                foreach (XmlNode propertyNode in propertyNodes.Cast<XmlNode>().ToList())
                {
                    propertyMapNode.RemoveChild(propertyNode);
                }

                foreach (PropertyItem property in propertyList)
                {
                    XmlElement propertyElement = xmlDocument.CreateElement(Resources.PropertyNode);
                    XmlAttribute propertyAttribute = xmlDocument.CreateAttribute(Resources.PropertyNodeName);
                    // Only the name and the source list are written: Load rebuilds
                    // InventorPropertyString from resources, and AnyCADPropertyText is rebuilt
                    // from the list.
                    propertyAttribute.InnerText = property.InventorProperty;
                    propertyElement.SetAttributeNode(propertyAttribute);

                    foreach (string anyCADProperty in property.AnyCADProperty)
                    {
                        XmlElement sourceElement = xmlDocument.CreateElement(Resources.SourceNode);
                        XmlAttribute sourceAttribute = xmlDocument.CreateAttribute(Resources.SourceNodeName);
                        sourceAttribute.InnerText = anyCADProperty;
                        sourceElement.SetAttributeNode(sourceAttribute);
                        propertyElement.AppendChild(sourceElement);
                    }
                    propertyMapNode.AppendChild(propertyElement);
                }
                // Written back to the same path it was read from.
                xmlDocument.Save(fileName);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
