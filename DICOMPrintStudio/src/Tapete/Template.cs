/*
 * Same XML building as Layout without its extra fields: CreateXML makes a document with a "layout"
 * root and saves it, and each AddImageElement appends an image with top, left, width and height
 * children and saves again. Calling AddImageElement before CreateXML throws
 * NullReferenceException.
 */
using System.Xml;
using DICOMPrintStudio;
using System.Windows.Forms;
using System.Resources;

namespace DICOMPrintStudio.Tapete
{
    public class Template
    {
        public XmlElement root;
        public XmlDocument xml;

        string lName_;

        public void CreateXML(string lName)
        {
            xml = new XmlDocument();
            root = xml.CreateElement("layout");
            xml.AppendChild(root);
            lName_ = lName;
            xml.Save(lName + ".XML");
        }

        public void AddImageElement(int x, int y, int width_, int height_)
        {
            XmlElement node = xml.CreateElement("image");
            XmlElement top = xml.CreateElement("top");
            XmlElement left = xml.CreateElement("left");
            XmlElement width = xml.CreateElement("width");
            XmlElement height = xml.CreateElement("height");

            top.InnerText = y.ToString();
            left.InnerText = x.ToString();
            width.InnerText = width_.ToString();
            height.InnerText = height_.ToString();

            node.AppendChild(top);
            node.AppendChild(left);
            node.AppendChild(width);
            node.AppendChild(height);

            root.AppendChild(node);

            // The whole document is rewritten on every added image.
            xml.Save(lName_ + ".XML");
        }
    }
}
