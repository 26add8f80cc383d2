/*
 * Reads the client's XML config text (Config.xml, Pay.xml, ResInfo.xml, server lists) into the
 * SecurityElement tree that CommonFunc.XmlGetValue reads attributes from: one element per XML
 * element, with its attributes, its text and its child elements in order.
 */
using System.Security;
using System.Xml;

public class CXmlRead
{
    public static SecurityElement GetRootElementFromText(string text)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(text);
        return ToElement(doc.DocumentElement);
    }

    static SecurityElement ToElement(XmlElement xml)
    {
        SecurityElement element = new SecurityElement(xml.Name);
        foreach (XmlAttribute attr in xml.Attributes)
        {
            element.AddAttribute(attr.Name, SecurityElement.Escape(attr.Value));
        }
        foreach (XmlNode node in xml.ChildNodes)
        {
            XmlElement child = node as XmlElement;
            if (child != null)
            {
                element.AddChild(ToElement(child));
            }
            else if (node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.CDATA)
            {
                element.Text = (element.Text ?? string.Empty) + SecurityElement.Escape(node.Value);
            }
        }
        return element;
    }
}
