// Stand-in for the Vintasoft TWAIN library and the scanner it drives, a device that is not here.
// It behaves as one TWAIN scanner whose scans are the image files found in a folder: the one
// named by the environment variable TWAIN_SCANNER_FOLDER, or "scans" beside the program.
// Acquire raises ImageAcquired for each file, then ScanCompleted and UserInterfaceClosed; an
// empty folder ends in ScanCanceled.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Vintasoft.Twain
{
    /// <summary>
    /// DeviceManager.Open empties the device list and adds one Device for the scan folder, which
    /// becomes Current; Acquire on that device throws TwainException until Open has been called on
    /// it. ShowUI, ModalUI, ShowIndicators, TransferMode and XferCount are only stored and change
    /// nothing here, and IsTwainAvailable is always true, whereas the Vintasoft library hands such
    /// settings to the installed TWAIN driver. AcquiredImages keeps every scan unless AutoClean is
    /// on with a positive Capacity, in which case the oldest image is dropped before a new one is
    /// added once the count reaches Capacity.
    /// </summary>
    public enum DeviceManagerState { Closed, Opened }
    public enum DeviceState { Closed, Opened, Enabled, Scanning, Transfering }
    public enum TransferMode { Native, Memory, File }

    public class TwainException : Exception
    {
        public TwainException(string message) : base(message) { }
    }

    public class TwainDeviceManagerException : TwainException
    {
        public TwainDeviceManagerException(string message) : base(message) { }
    }

    public class DeviceInfo
    {
        public string ProductName { get; internal set; }
        public string TwainVersion { get; internal set; }
    }

    public class ImageInfo
    {
        public int Width { get; internal set; }
        public int Height { get; internal set; }
        public int BitCount { get; internal set; }
        public float Resolution { get; internal set; }
    }

    public class AcquiredImage
    {
        private readonly byte[] dados;

        internal AcquiredImage(string arquivo)
        {
            dados = File.ReadAllBytes(arquivo);
            using (Bitmap b = GetAsBitmap(false))
            {
                ImageInfo = new ImageInfo { Width = b.Width, Height = b.Height, BitCount = Image.GetPixelFormatSize(b.PixelFormat), Resolution = b.HorizontalResolution };
            }
        }

        public ImageInfo ImageInfo { get; private set; }

        public Bitmap GetAsBitmap(bool copy)
        {
            return new Bitmap(new MemoryStream(dados));
        }
    }

    public class AcquiredImageCollection
    {
        private readonly List<AcquiredImage> imagens = new List<AcquiredImage>();

        public event EventHandler Cleared;

        public int Capacity { get; set; }
        public bool AutoClean { get; set; }
        public int Count { get { return imagens.Count; } }
        public AcquiredImage this[int index] { get { return imagens[index]; } }

        internal void Add(AcquiredImage imagem)
        {
            if (AutoClean && Capacity > 0 && imagens.Count >= Capacity)
                imagens.RemoveAt(0);
            imagens.Add(imagem);
        }

        public void Clear()
        {
            imagens.Clear();
            if (Cleared != null)
                Cleared(this, EventArgs.Empty);
        }
    }

    public class ImageAcquiringProgressEventArgs : EventArgs
    {
    }

    public class ImageAcquiredEventArgs : EventArgs
    {
    }

    public class ScanFailedEventArgs : EventArgs
    {
    }

    public class CurrentDeviceChangedEventArgs : EventArgs
    {
        public Device Device { get; internal set; }
    }

    public class Device
    {
        private readonly string pasta;

        internal Device(string pasta)
        {
            this.pasta = pasta;
            Info = new DeviceInfo { ProductName = "Scanner", TwainVersion = "2.4" };
            AcquiredImages = new AcquiredImageCollection();
        }

        public event EventHandler<ImageAcquiringProgressEventArgs> ImageAcquiringProgress;
        public event EventHandler<ImageAcquiredEventArgs> ImageAcquired;
        public event EventHandler ScanCompleted;
        public event EventHandler UserInterfaceClosed;
        public event EventHandler ScanCanceled;
        public event EventHandler<ScanFailedEventArgs> ScanFailed;

        public DeviceInfo Info { get; private set; }
        public DeviceState State { get; private set; }
        public AcquiredImageCollection AcquiredImages { get; private set; }
        public bool ShowUI { get; set; }
        public bool ModalUI { get; set; }
        public bool ShowIndicators { get; set; }
        public bool DisableAfterAcquire { get; set; }
        public TransferMode TransferMode { get; set; }
        public int XferCount { get; set; }

        public void Open()
        {
            State = DeviceState.Opened;
        }

        public void Close()
        {
            State = DeviceState.Closed;
        }

        public void Disable()
        {
            State = DeviceState.Opened;
        }

        public void CancelTransfer()
        {
            State = DeviceState.Opened;
        }

        /// <summary>
        /// Scans every image file of the folder, in name order.
        /// </summary>
        public void Acquire()
        {
            if (State == DeviceState.Closed)
                throw new TwainException("Device is not open.");
            string[] arquivos = Directory.Exists(pasta)
                ? Directory.GetFiles(pasta).Where(a => new[] { ".jpg", ".jpeg", ".png", ".bmp", ".tif", ".tiff" }
                    .Contains(Path.GetExtension(a).ToLowerInvariant())).OrderBy(a => a).ToArray()
                : new string[0];
            State = DeviceState.Enabled;
            if (arquivos.Length == 0)
            {
                State = DeviceState.Opened;
                if (ScanCanceled != null) ScanCanceled(this, EventArgs.Empty);
                return;
            }
            foreach (string arquivo in arquivos)
            {
                State = DeviceState.Transfering;
                if (ImageAcquiringProgress != null) ImageAcquiringProgress(this, new ImageAcquiringProgressEventArgs());
                AcquiredImage imagem = new AcquiredImage(arquivo);
                AcquiredImages.Add(imagem);
                State = DeviceState.Enabled;
                if (ImageAcquired != null) ImageAcquired(this, new ImageAcquiredEventArgs());
            }
            if (ScanCompleted != null) ScanCompleted(this, EventArgs.Empty);
            State = DeviceState.Opened;
            if (UserInterfaceClosed != null) UserInterfaceClosed(this, EventArgs.Empty);
        }
    }

    public class DeviceCollection
    {
        private readonly List<Device> dispositivos = new List<Device>();
        private int atual = -1;

        public event EventHandler<CurrentDeviceChangedEventArgs> CurrentDeviceChanging;
        public event EventHandler<CurrentDeviceChangedEventArgs> CurrentDeviceChanged;

        internal void Add(Device device)
        {
            dispositivos.Add(device);
            if (atual < 0) atual = 0;
        }

        internal void Clear()
        {
            dispositivos.Clear();
            atual = -1;
        }

        public int Count { get { return dispositivos.Count; } }
        public Device this[int index] { get { return dispositivos[index]; } }
        public Device Current { get { return atual < 0 ? null : dispositivos[atual]; } }

        public int CurrentIndex
        {
            get { return atual; }
            set
            {
                if (value < 0 || value >= dispositivos.Count)
                    throw new ArgumentOutOfRangeException("value");
                if (value == atual)
                    return;
                if (CurrentDeviceChanging != null && Current != null)
                    CurrentDeviceChanging(this, new CurrentDeviceChangedEventArgs { Device = Current });
                atual = value;
                if (CurrentDeviceChanged != null)
                    CurrentDeviceChanged(this, new CurrentDeviceChangedEventArgs { Device = Current });
            }
        }
    }

    public class DeviceManager
    {
        public DeviceManager()
        {
            Devices = new DeviceCollection();
            IsTwainAvailable = true;
        }

        public DeviceManagerState State { get; private set; }
        public bool IsTwain2Compatible { get; set; }
        public bool IsTwainAvailable { get; private set; }
        public DeviceCollection Devices { get; private set; }

        /// <summary>
        /// The folder of the scans: TWAIN_SCANNER_FOLDER, or "scans" beside the program.
        /// </summary>
        public static string ScannerFolder
        {
            get
            {
                return Environment.GetEnvironmentVariable("TWAIN_SCANNER_FOLDER")
                    ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scans");
            }
        }

        public void Open()
        {
            Devices.Clear();
            Devices.Add(new Device(ScannerFolder));
            State = DeviceManagerState.Opened;
        }

        public void Close()
        {
            State = DeviceManagerState.Closed;
        }
    }
}
