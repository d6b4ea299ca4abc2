/*
 * Builds a layout XML file on disk and holds the patient areas and imported photo for a layout.
 * CreateXML must run first, because AddImageElement uses the document and root it creates and
 * would otherwise throw NullReferenceException; each later call appends one image element and
 * saves the whole file again.
 */
using System.Xml;
using DICOMPrintStudio;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;

namespace DICOMPrintStudio.Tapete
{
    public class Layout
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
            // Saved as the name plus .XML, relative to the current directory unless lName is a
            // full path.
            xml.Save(lName + ".XML");
        }

        public void AddImageElement(int x, int y, int width_, int height_)
        {
            XmlElement node = xml.CreateElement("image");
            XmlElement top = xml.CreateElement("top");
            XmlElement left = xml.CreateElement("left");
            XmlElement width = xml.CreateElement("width");
            XmlElement height = xml.CreateElement("height");

            // Stored as top, left, width and height children, with top taken from y and left from
            // x.
            top.InnerText = y.ToString();
            left.InnerText = x.ToString();
            width.InnerText = width_.ToString();
            height.InnerText = height_.ToString();

            node.AppendChild(top);
            node.AppendChild(left);
            node.AppendChild(width);
            node.AppendChild(height);

            root.AppendChild(node);
           
            xml.Save(lName_ + ".XML");
        }

        public List<patientArea> patArea = new List<patientArea>();        

        /// <summary>
        /// Reference for the imported Layout Photo
        /// </summary>
        public PictureBoxPlus LayoutImage= new PictureBoxPlus();

        public string LayoutImageName = "";
    }
}
