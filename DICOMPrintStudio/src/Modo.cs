/*
 * Represents a mode with an id, title, image and an ordered list of Etapa steps, and tracks which
 * step is current. Steps are appended through AddEtapa or the Etapas setter. selecionarEtapa then
 * looks a step up by Id and makes it the current one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DICOMPrintStudio
{
    public class Modo
    {
        int id;
        string titulo;
        /// <summary>
        /// Stays null until selecionarEtapa runs or EtapaAtual is assigned.
        /// </summary>
        Etapa etapaAtual;
        Image imagem;
        List<Etapa> etapas = new List<Etapa>();

        public Modo(int myId, string myTitulo, Image myImagem)
        {
            id = myId;
            titulo = myTitulo;
            imagem = myImagem;
        }

        public int Id
        {
            get
            {
                return (id);
            }
            set
            {
                id = value;
            }
        }

        public string Titulo
        {
            get
            {
                return (titulo);
            }
            set
            {
                titulo = value;
            }
        }

        public List<Etapa> Etapas
        {
            get
            {
                return (etapas);
            }
            set
            {
                // Appends the given steps to the existing list instead of replacing it, so
                // assigning [B] to a mode holding [A] yields [A, B]; a null value makes AddRange
                // throw.
                etapas.AddRange(value);
            }
        }

        public Etapa EtapaAtual
        {
            get
            {
                return (etapaAtual);
            }
            set
            {
                etapaAtual = value;
            }
        }

        public Image Imagem
        {
            get
            {
                return (imagem);
            }
            set
            {
                imagem = value;
            }
        }

        public void AddEtapa(Etapa etapa)
        {
            etapas.Add(etapa);
        }

        public void selecionarEtapa(int idEtapa)
        {
            // FindIndex returns the first step whose Id matches, so duplicates resolve to the
            // earliest; with no match it returns -1 and the next line's indexer throws
            // ArgumentOutOfRangeException, leaving etapaAtual unchanged.
            int achar = etapas.FindIndex(etapa => etapa.Id.Equals(idEtapa));
            etapaAtual = etapas[achar];
        }
    }
}
