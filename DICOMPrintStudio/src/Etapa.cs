namespace DICOMPrintStudio
{
    /// <summary>
    /// One step of a mode: its id, the title shown in the window and the number of the screen
    /// that shows it.
    /// </summary>
    public class Etapa
    {
        int id;
        string titulo;
        int interfaceVisual;

        public Etapa(int myId, string myTitulo, int myInterfaceVisual)
        {
            id = myId;
            titulo = myTitulo;
            interfaceVisual = myInterfaceVisual;
        }

        public int Id
        {
            get { return (id); }
        }

        public string Titulo
        {
            get { return (titulo); }
        }

        public int InterfaceVisual
        {
            get { return (interfaceVisual); }
        }
    }
}
