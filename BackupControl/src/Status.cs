/*
 * Reads or writes the XML snapshot of a folder listing that Backup keeps as its status file. A
 * status opened for writing creates the file at once with a root Status element and a BaseDir
 * entry, adds one Node element per AddNode call, and is finished by WriteDown. A status opened for
 * reading parses the whole file in its constructor and returns the nodes through Read.
 */
using System;
using System.Xml;

namespace BackupControl{
    enum StatusState { Writing, Reading }

    class Status{
        StatusState state;
        FileNode[] fileNodes;
        XmlWriter writer;
        

        private void read(String filename){
            FileNode[] aux = new FileNode[1];
            XmlReader reader = XmlReader.Create(filename);
            string basedir = null;

            while (reader.Read()) {
                switch (reader.NodeType) {
                    case XmlNodeType.Element:
                        if (reader.Name == "Node") {
                            // Attributes are read by position, matching AddNode's order of Path
                            // then Hash; BaseDir must come before the nodes, as the writer places
                            // it, for their relative paths to use it.
                            String path = reader.GetAttribute(0);
                            String hash = reader.GetAttribute(1);
                            // Reusing aux is harmless because Join copies the reference into a new
                            // array.
                            aux[0] = new FileNode(path, hash, basedir);
                            fileNodes = FileNode.Join(fileNodes, aux);
                        }

                        if (reader.Name == "BaseDir") {
                            basedir = reader.GetAttribute(0);
                        }

                        break;
                    case XmlNodeType.Text:
                        break;
                    case XmlNodeType.EndElement:
                        break;
                }
            }
            reader.Close();
        }

        public Status(String filename, StatusState state, string basedir){
            this.state = state;
            if (state == StatusState.Reading) {
                read(filename);
                return;
            }
            
            XmlWriterSettings ws = new XmlWriterSettings();
            ws.Indent = true;
            writer = XmlWriter.Create(filename, ws);
            writer.WriteStartDocument();                // Inicio del Documento XML
            writer.WriteStartElement("Status");            // Etiqueta raiz
            writer.WriteStartElement("BaseDir");
            writer.WriteAttributeString("BaseDir", basedir);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Null when the file held no Node elements, which makes Backup treat every source file as
        /// new.
        /// </summary>
        public FileNode[] Read(){
            if(state != StatusState.Reading){
                throw new Exception();
            }
            return fileNodes;            
        }

        public void AddNode(FileNode node){
            if(state != StatusState.Writing){
                throw new Exception();
            }
            writer.WriteStartElement("Node");
            writer.WriteAttributeString("Path", node.Path);
            writer.WriteAttributeString("Hash", node.Hash);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Closes the root element and the file, so every AddNode must come before this call.
        /// </summary>
        public void WriteDown(){
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
        }
    }
}
