/*
 * Drives scanning through the Vintasoft TWAIN DeviceManager. Construction opens the manager and
 * lists each source as a display string with its index. selectDeviceByName then makes one source
 * the current device and attaches handlers; it must come before acquireImages, which opens the
 * device with the driver's modal dialog and memory transfer. Each ImageAcquired event turns the
 * newest image into a Bitmap, gamma-corrected unless the preset is 1, stores it in
 * ImagemSelecionada, and then raises evtImagemAdquirida. The completed, cancelled, failed and
 * UI-closed handlers close an open device and raise their own events, while a background task
 * closes a driver error window whenever it appears.
 */
using DICOMPrintStudio.Data;
using DICOMPrintStudio.Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Vintasoft.Twain;

namespace DICOMPrintStudio
{

	/// <summary>
	/// Pairs a display string with the source's position in deviceManager.Devices;
	/// selectDeviceByName matches on the string.
	/// </summary>
	class scannerDevices{
		public string deviceInfo;
		public int Index;
	}
	class Scanner
	{
		/// <summary>
		/// The handlers raise these with Invoke and no null check, so each one needs a subscriber
		/// before scanning starts.
		/// </summary>
		public event EventHandler<EventArgs> evtImagemAdquirida;
		public event EventHandler<EventArgs> evtScanCompletado;
		public event EventHandler<EventArgs> evtScanCancelado;
		public event EventHandler<EventArgs> evtScanFalhou;
		public event EventHandler<EventArgs> evtInterfaceFechada;
		
		/// <summary>
		/// Filled in the constructor through Init.
		/// </summary>
		public List<scannerDevices> ListaDeDispositivos = new List<scannerDevices>();
		public int NumDeImagensAdquiridas;
		public Image ImagemSelecionada;

		private DeviceManager deviceManager;
		private Device device;
		/// <summary>
		/// A value of -1 means there is no current image.
		/// </summary>
		private int idxDaImagem = -1;

		
		/// <summary>
		/// Win32 values that ClosePopup sends: a system close command, the same one the window's
		/// close button gives.
		/// </summary>
		public const int  WM_SYSCOMMAND = 0x0112;
		public const int  SC_CLOSE      = 0xF060;
		private const UInt32 BM_CLICK   = ((UInt32)0x00F5u);


		/// <summary>
		/// Static, so a single watcher serves every Scanner instance.
		/// </summary>
		private static Task TaskClosePopup;
		private int WM_IME_NOTIFY = 0x282;
		private int WM_DESTROY = 0x0002;
		private UInt32 WM_NCDESTROY = 0x0082;
		private UInt32 WM_CLOSE = 0x0010;
		private int IMN_CLOSESTATUSWINDOW = 0x1;
		private int WM_KILLFOCUS = 0x08;
		private int WM_COMMAND = 0x11;


		/// <summary>
		/// May show message boxes while opening the manager, and a failed open leaves
		/// ListaDeDispositivos empty.
		/// </summary>
		public Scanner(){
			deviceManager = new DeviceManager();
			this.Init();
		}

		public void Init(){
			this.OpenDeviceManager();
			this.getDeviceList();
			
		}

		public void OpenDeviceManager(){
			// A manager that is already open is left as it is.
			if (deviceManager.State != DeviceManagerState.Opened) {
				deviceManager.IsTwain2Compatible = Config.IsTwain2Compatible;

				// If no TWAIN 2 manager is found, the user may fall back to the older one;
				// answering No returns with the manager still closed.
				if (!deviceManager.IsTwainAvailable && deviceManager.IsTwain2Compatible) {
					if (MessageBox.Show(Mensagens.GerenciadorTwainNaoFoiEncontrado + Environment.NewLine + Environment.NewLine + Mensagens.DesejaTentarUsarOGerencadorTwain,
						Mensagens.FalhaAoAbrirGerenciador,
						MessageBoxButtons.YesNo) == DialogResult.Yes) {
						deviceManager.IsTwain2Compatible = false;
					} else return;
				}
				try {
					deviceManager.Open();
					// When there are no sources the manager is closed again, so getDeviceList adds
					// nothing.
					if (deviceManager.Devices.Count == 0) {
						deviceManager.Close();
						MessageBox.Show(Mensagens.DispositivoDeImagensNaoFoiEncontrado);
						return;
					}
					deviceManager.Devices.CurrentDeviceChanging += new EventHandler<CurrentDeviceChangedEventArgs>(deviceManager_CurrentDeviceChanging);
					deviceManager.Devices.CurrentDeviceChanged += new EventHandler<CurrentDeviceChangedEventArgs>(deviceManager_CurrentDeviceChanged);
					
				} catch (TwainDeviceManagerException e) {
					string message = e.Message;
					// The restart advice is added only when the exception text equals that
					// resource string.
					if (e.Message == Mensagens.NaoFoiPossivelIniciarGerenciador)
						message += Environment.NewLine + Environment.NewLine + Mensagens.PorFavorReinicieComputador;
					MessageBox.Show(message, Mensagens.FalhaAoAbrirGerenciador, MessageBoxButtons.OK, MessageBoxIcon.Error);
					
				}
			}
		}

		public void CloseDeviceManager(){
			if (this.device != null){
				// A running transfer is cancelled before the handlers are removed and the device
				// is closed, and the manager is closed last.
				if (device.State == DeviceState.Transfering || device.State == DeviceState.Scanning){
					device.CancelTransfer();
				}
				UnsubscribeFromDeviceEvents(device);
				if (device.State == DeviceState.Opened)
					device.Close();
			}
			deviceManager.Close();
		}

		private List<scannerDevices> getDeviceList(){
			if (deviceManager.State == DeviceManagerState.Opened){
				for (int i = 0; i < deviceManager.Devices.Count; i++){
					scannerDevices listItem   = new scannerDevices();
					DeviceInfo deviceInfo     = deviceManager.Devices[i].Info;
					listItem.deviceInfo       = deviceInfo.ProductName + " [TWAIN " + deviceInfo.TwainVersion + "]";
					listItem.Index            = i;
					ListaDeDispositivos.Add(listItem);
				}
			}
			return ListaDeDispositivos;
		}

		public List<string> GetDeviceNames()
		{
			List<string> deviceInfolist = new List<string>();
			for (int i = 0; i < this.ListaDeDispositivos.Count; i++)
			{
				deviceInfolist.Add(ListaDeDispositivos[i].deviceInfo);
			}
			return deviceInfolist;
		}

		public bool selectDeviceByName(string deviceName){
			try{
				// A name that doesn't match gives -1, and any exception in this block shows the
				// connection message and returns false.
				Int32 index = this.ListaDeDispositivos.FindIndex(dev => dev.deviceInfo.Equals(deviceName));
				this.deviceManager.Devices.CurrentIndex = index;
				this.device      = this.deviceManager.Devices.Current;
				// Removing the handlers first stops a device that is selected again from getting
				// each handler twice.
				this.UnsubscribeFromDeviceEvents(device);
				this.SubscribeToDeviceEvents(device);
				
			} catch {
				MessageBox.Show(string.Format(Mensagens.NaoFoiPossivelConectarse, deviceName));
				return false;
			}
			return true;
		}

		public bool acquireImages()
		{
			// Started before Acquire so the watcher is running while the modal scanner dialog is
			// up; the loop never ends, so one is started for the program's life, whatever the
			// number of scans and scanners.
			if (TaskClosePopup == null)
				TaskClosePopup      = Task.Factory.StartNew(() => ClosePopup());
			try{
				// ShowUI, ModalUI and TransferMode are set before Open, and the other settings
				// after it.
				device.ShowUI             = true;
				device.ModalUI            = true;
				device.TransferMode       = TransferMode.Memory;
				device.Open();
				device.ShowIndicators     = true;
				device.DisableAfterAcquire= false;
				// Capacity and AutoClean limit how many acquired images the library keeps.
				device.AcquiredImages.Capacity = 100;
				device.AcquiredImages.AutoClean = true;
				// By TWAIN convention, -1 asks for all the pages the source can deliver.
				device.XferCount = -1;
				device.Acquire();
			} catch (TwainException e) {
				MessageBox.Show(e.Message + String.Format(Mensagens.VerifiqueDispositivoEstaAtivo, device.Info.ProductName), Mensagens.ErroTwain, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			} catch (Exception e) {
				MessageBox.Show(e.Message, Mensagens.ErroAdquirirArquivos, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		private void setCurrentImage(int index)
		{
			// Serializes updates to ImagemSelecionada, idxDaImagem and NumDeImagensAdquiridas.
			lock (this)
			{
				if (index >= 0)
				{
					AcquiredImage acquiredImage = device.AcquiredImages[index];
					// Each call makes a new Bitmap, and a GammaPreset of 1 skips the correction.
					this.ImagemSelecionada  = acquiredImage.GetAsBitmap(true);
					idxDaImagem             = index;
					if (Config.GammaPreset != 1)
						this.ImagemSelecionada = aplicaGammaPreset((Bitmap)this.ImagemSelecionada);
				}
				else
				{
					idxDaImagem = -1;
				}
				// Refreshed in both branches, so after a clear it holds the new count.
				NumDeImagensAdquiridas = device.AcquiredImages.Count;
			}
		}

		public string GetCurrentImageInfo(int index, AcquiredImage acquiredImage)
		{
			ImageInfo info = acquiredImage.ImageInfo;
			// index is only printed; the size, bit depth and resolution come from the image passed
			// in.
			return String.Format("Image {0} from {1} ({2} x {3}, {4} bpp, {5})" ,index , device.AcquiredImages.Count , info.Width, info.Height, info.BitCount , info.Resolution);
		}


        private void SubscribeToDeviceEvents(Device device)
        {
            device.ImageAcquiringProgress   += new EventHandler<ImageAcquiringProgressEventArgs>(device_ImageAcquiringProgress);
            device.ImageAcquired            += new EventHandler<ImageAcquiredEventArgs>(device_ImageAcquired);
            device.ScanCompleted            += new EventHandler(device_ScanCompleted);
            device.UserInterfaceClosed      += new EventHandler(device_UserInterfaceClosed);
            device.ScanCanceled             += new EventHandler(device_ScanCanceled);
            device.ScanFailed               += new EventHandler<ScanFailedEventArgs>(device_ScanFailed);
            device.AcquiredImages.Cleared   += new EventHandler(device_AcquiredImages_Cleared);

        }

        private void UnsubscribeFromDeviceEvents(Device device)
        {
            device.ImageAcquiringProgress   -= new EventHandler<ImageAcquiringProgressEventArgs>(device_ImageAcquiringProgress);
            device.ImageAcquired            -= new EventHandler<ImageAcquiredEventArgs>(device_ImageAcquired);
            device.ScanCompleted            -= new EventHandler(device_ScanCompleted);
            device.UserInterfaceClosed      -= new EventHandler(device_UserInterfaceClosed);
            device.ScanCanceled             -= new EventHandler(device_ScanCanceled);
            device.ScanFailed               -= new EventHandler<ScanFailedEventArgs>(device_ScanFailed);
            device.AcquiredImages.Cleared   -= new EventHandler(device_AcquiredImages_Cleared);
        }


        private void deviceManager_CurrentDeviceChanging(object sender, CurrentDeviceChangedEventArgs e)
        {
            // Drops the acquired images held by the device in the event arguments before the
            // current device changes.
            e.Device.AcquiredImages.Clear();
        }
        

        private void device_ImageAcquiringProgress(object sender, ImageAcquiringProgressEventArgs e)
        {
           
        }

        private void device_ImageAcquired(object sender, ImageAcquiredEventArgs e)
        {
            // The newest image is last in the list, hence Count - 1; DoEvents lets pending UI
            // messages run before subscribers are called.
            this.setCurrentImage(device.AcquiredImages.Count - 1);
            Application.DoEvents();
            evtImagemAdquirida.Invoke(this, e);
        }

        private void device_ScanCompleted(object sender, EventArgs e)
        {

            // The device is disabled here only when no driver UI is shown.
            if (device.State == DeviceState.Enabled && !device.ShowUI)
            {
                device.Disable();
            }

            // Each end-of-scan handler closes a device that is still open before raising its own
            // event.
            if (device.State == DeviceState.Opened)
            {
                device.Close();
            }
            evtScanCompletado.Invoke(this, e);

        }

        private void device_UserInterfaceClosed(object sender, EventArgs e)
        {
            if (device.State == DeviceState.Opened)
            {
                device.Close();
            }
            evtInterfaceFechada.Invoke(this, e);
        }

        private void device_ScanCanceled(object sender, EventArgs e)
        {
            if (device.State == DeviceState.Opened)
            {
                device.Close();
            }
            evtScanCancelado.Invoke(this, e);

        }

        private void device_ScanFailed(object sender, ScanFailedEventArgs e)
        {
            if (device.State == DeviceState.Opened)
            {
                device.Close();
            }
            evtScanFalhou.Invoke(this, e);
        }

        private void deviceManager_CurrentDeviceChanged(object sender, CurrentDeviceChangedEventArgs e)
        {
            // Keeps device in step with index changes made through ChangedDeviceIndex.
            device = e.Device;
        }

        private void device_AcquiredImages_Cleared(Object sender, EventArgs e)
        {
            // The selection is reset to none when the image list is cleared.
            setCurrentImage(-1);
        }

		public void getDeviceInfo() { 
		}

		[DllImport("user32.dll", EntryPoint="FindWindow")]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);


        [DllImport("user32.dll", EntryPoint = "FindWindowEx", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string lclassName,
                                                  string windowTitle);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(int hWnd,      // handle to destination window 
                                             uint Msg,      // message 
                                             int wParam,    // first message parameter 
                                             int lParam     // second message parameter 
            );

        [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        static extern IntPtr FindWindowByCaption(IntPtr ZeroOnly, string lpWindowName);

		public void ChangeImagesCapacity(int imagesCapacity){
			// There is nothing to change until a device is set.
			if (device is null)
				return;
			// When the handlers are subscribed, clearing first also resets the selection through
			// the Cleared handler.
			device.AcquiredImages.Clear();
			device.AcquiredImages.Capacity = imagesCapacity;
		}

		public void ChangedDeviceIndex(int CurrentIndex)
		{
			// Negative indexes are ignored; a valid one fires the change events, which clear the
			// images and update device.
			if (CurrentIndex >= 0)
			{
				this.deviceManager.Devices.CurrentIndex = CurrentIndex;
			}
		}

		private Image aplicaGammaPreset(Bitmap img) {
			// The strength of the correction comes from Config.GammaPreset.
			ImageProcessing imgProc = new ImageProcessing(null);
			return imgProc.aplicaGammaPreset(img, Config.GammaPreset);
		}

		/// <summary>
		/// Runs forever on the task started by acquireImages. It checks every 100 ms for a
		/// top-level window with the given caption, sends it close messages, then goes back to
		/// waiting.
		/// </summary>
		public void ClosePopup()
		{
			while (true)
			{
				IntPtr ptr = FindWindow(null, "VistaScan TWAIN Error");
				while(ptr == IntPtr.Zero)
				{
					ptr = FindWindow(null, "VistaScan TWAIN Error");
					Thread.Sleep(100);
					// DoEvents here pumps messages for the task's own thread, not for the UI
					// thread.
					Application.DoEvents();
				}
				// The body runs once for each window found, because ptr is set to zero at its end.
				while(ptr != IntPtr.Zero)
				{
					Scanner.SendMessage(ptr.ToInt32(), Scanner.WM_SYSCOMMAND, Scanner.SC_CLOSE, 0);
					// WM_NCDESTROY and WM_CLOSE follow the system close command, and the handle is
					// narrowed to int to match this SendMessage signature.
					Scanner.SendMessage(ptr.ToInt32(), this.WM_NCDESTROY, 0, 0);
					Scanner.SendMessage(ptr.ToInt32(), this.WM_CLOSE, 0, 0);
					ptr = IntPtr.Zero;
				}
			}
		}

	}
}
