/*
 * Fills the list on load with every distinct non-empty dentist name from the patients table,
 * checking the names found in the XML file. Saving rebuilds that file from the checked items
 * alone, replaces blackList, passes it to the caller given by setCaller and closes the form.
 * LoadXML can also be called on its own to get the hidden names without showing the form.
 */
using DICOMPrintStudio.Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace DICOMPrintStudio.Forms
{
    /// <summary>
    /// Lists the dentists of the database; the checked ones are hidden from the name suggestions.
    /// The hidden names are kept in an XML file in the data folder, and the caller is told when
    /// they change.
    /// </summary>
    public class FormSelectDentists : Form
    {
        /// <summary>
        /// Both LoadXML and saving assign a new list here rather than changing this one, so a list
        /// a caller got earlier keeps its old contents.
        /// </summary>
        public List<string> blackList = new List<string>();
        /// <summary>
        /// Optional: without setCaller, saving still writes the file but no one is told.
        /// </summary>
        private ctrlPaciente caller;
        private CheckedListBox lstDentistas = new CheckedListBox();
        private Button btnSalvar = new Button();

        private static string caminhoDoXML
        {
            get { return Config.pastaDeDados + "dentistasOcultos.xml"; }
        }

        public FormSelectDentists()
        {
            this.Text = Rotulos.RemoverDentistas;
            this.Width = 360;
            this.Height = 420;
            this.StartPosition = FormStartPosition.CenterScreen;
            lstDentistas.Dock = DockStyle.Fill;
            lstDentistas.CheckOnClick = true;
            btnSalvar.Text = Rotulos.Salvar;
            btnSalvar.Dock = DockStyle.Bottom;
            btnSalvar.Click += btnSalvar_Click;
            this.Controls.Add(lstDentistas);
            this.Controls.Add(btnSalvar);
            this.Load += FormSelectDentists_Load;
        }

        public void setCaller(ctrlPaciente ctrl)
        {
            caller = ctrl;
        }

        /// <summary>
        /// Reads the hidden names; a missing file means none is hidden.
        /// </summary>
        public List<string> LoadXML()
        {
            // Starting from an empty list keeps repeated loads from adding the same names twice.
            blackList = new List<string>();
            if (File.Exists(caminhoDoXML))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(caminhoDoXML);
                // Reads every element named dentista at any depth; the root's name is not checked.
                foreach (XmlNode node in doc.GetElementsByTagName("dentista"))
                {
                    blackList.Add(node.InnerText);
                }
            }
            return blackList;
        }

        public bool IsInBlackList(List<string> lista, string nome)
        {
            // An exact, case-sensitive match, so "Dr Ana" does not hide "dr ana".
            return lista.Contains(nome);
        }

        private void FormSelectDentists_Load(object sender, EventArgs e)
        {
            LoadXML();
            DataSet dentistas = new DataManager().listarDentistas();
            foreach (DataRow row in dentistas.Tables[0].Rows)
            {
                string nome = row[0].ToString();
                // Hidden names no longer found in the database are not listed, so the next save
                // drops them from the file.
                lstDentistas.Items.Add(nome, IsInBlackList(blackList, nome));
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement raiz = doc.CreateElement("dentistasOcultos");
            doc.AppendChild(raiz);
            blackList = new List<string>();
            foreach (object item in lstDentistas.CheckedItems)
            {
                XmlElement dentista = doc.CreateElement("dentista");
                dentista.InnerText = item.ToString();
                raiz.AppendChild(dentista);
                blackList.Add(item.ToString());
            }
            // Overwrites the whole file with the checked names only.
            doc.Save(caminhoDoXML);
            if (caller != null)
            {
                caller.refreshBlackList(blackList);
            }
            this.Close();
        }
    }
}
