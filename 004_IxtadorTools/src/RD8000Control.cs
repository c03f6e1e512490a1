/*
 * Reads text lines from a serial port and decodes those starting with "$RD8K" or "$RDMRX" into the
 * last ID, frequency, depth, current and gradient, keeping the raw line as well. Each line is read
 * under a lock, stripped of its checksum and split on commas. Only a sentence with more than 16
 * fields updates the properties and sets Valid. OnChange is then sent synchronously through the
 * SynchronizationContext captured at construction. Start opens the port, polling it on Mono. The
 * debug timer's Tick decodes a fixed sample sentence as if it had been received.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

namespace Ixtador.Tools
{
    #region RD8000
    //-----------------------------------------------------------------------------------
    // RD8000
    //-----------------------------------------------------------------------------------
    public class RD8000Control : System.ComponentModel.Component
    {
        // Delegation
        public delegate void RD8000ChangedHandler(RD8000Control sender);

        /// <summary>
        /// Contexte interne.
        /// </summary>
        private SynchronizationContext m_Context;

        private System.ComponentModel.IContainer components;
        private System.IO.Ports.SerialPort theSerialPort;
        private System.Windows.Forms.Timer tmDebug;

        /// <summary>
        /// Set false by Start and true after the first complete sentence is decoded; Stop leaves it
        /// as is.
        /// </summary>
        public bool Valid
        {
            private set;
            get;
        }

        /// <summary>
        /// Reads the port directly, so it follows Start and Stop independently of Valid.
        /// </summary>
        public bool IsOpen
        {
            get { return theSerialPort.IsOpen; }
        }

        /// <summary>
        /// Last complete sentence as decoded; lines from the port arrive with the checksum already
        /// cut off.
        /// </summary>
        public string Trame
        {
            private set;
            get;
        }

        public int Courant
        {
            private set;
            get;
        }

        public int Gradient
        {
            private set;
            get;
        }


        public int Profondeur
        {
            private set;
            get;
        }


        /// <summary>
        /// Kept as text with its unit, e.g. "320Hz".
        /// </summary>
        public string Frequence
        {
            private set;
            get;
        }


        public int ID
        {
            private set;
            get;
        }


        /// <summary>
        /// Evenement de changement d'état de la centrale
        /// </summary>
        public event RD8000ChangedHandler OnChange;
        /// <summary>
        /// Send is synchronous, so the reading thread waits for the handlers; a non-null context
        /// from construction time is needed whenever OnChange has subscribers.
        /// </summary>
        private void PostOnChange()
        {
            if (OnChange != null)
                m_Context.Send(new SendOrPostCallback(SafeOnChange), null);
        }
        private void SafeOnChange(object state)
        {
            OnChange(this);
        }



        #region ------------------------ Acquisition de données -------------------------
        //-----------------------------------------------------------------------------------
        // Acquisition de données
        //-----------------------------------------------------------------------------------

        /// <summary>
        /// Constructeur du contrôle
        /// </summary>
        public RD8000Control()
        {
            InitializeComponent();
            m_Context = SynchronizationContext.Current;
        }

        /// <summary>
        /// Déclenche la récéption des données
        /// </summary>
        private void theSerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Lines are decoded here one at a time, in the order they arrive.
                lock (theSerialPort)
                {
                    // The lock keeps the Mono polling thread and the DataReceived event from
                    // reading at the same time.
                    while (theSerialPort.BytesToRead > 0)
                    {
                        handleReceivedBytes(theSerialPort.ReadLine());
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Receptionne les trames envoyées par la centrale
        /// </summary>
        private void handleReceivedBytes(object state)
        {
            string line = state as string;
            if (theSerialPort.IsOpen)
            {
                try
                {
                    if (line.Contains("*"))
                        line = line.Substring(0, line.IndexOf('*'));

                    // Only these two prefixes are decoded; every other line is ignored without
                    // raising OnChange.
                    if (line.StartsWith("$RD8K") || line.StartsWith("$RDMRX"))
                    {
                        DecodeTrameRD8000(line);
                        // Raised even when the line had too few fields and nothing changed;
                        // skipped if decoding threw.
                        PostOnChange();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }


        /// <summary>
        /// Field 0 is the prefix; counting from it, the sample below gives ID 318 (field 4, leading
        /// zero dropped), frequency "320Hz" (6), depth 34 (12), current 24 (14) and gradient 26
        /// (16).
        /// </summary>
        private void DecodeTrameRD8000(string sData)
        {
            // $RD8K,2,1,B2C,0318,CD,320Hz,59,---,L,L,cm,34,mA,24,dB,26,dBuV,0*64

            string[] tblInfos = sData.Split(',');                 // table of params seaprated

            // Si trame complète
            if (tblInfos.Length > 16)
            {
                // More than 16 fields guarantees that index 16 exists. Properties are assigned one
                // by one, so a non-numeric field leaves the earlier ones updated and Valid
                // unchanged, and the exception reaches handleReceivedBytes.
                ID        = Convert.ToInt32(tblInfos[4]);
                Frequence = tblInfos[6];                  // Fréquence
                Profondeur= Convert.ToInt32(tblInfos[12]);// profondeur
                Courant   = Convert.ToInt32(tblInfos[14]);// Courant
                Gradient  = Convert.ToInt32(tblInfos[16]);// Gradient

                Trame = sData;

                Valid = true;
            }
        }


        /// <summary>
        /// Démarre le RD8000 (initialisation du port sérial)
        /// </summary>
        public void Start(int serialPort, int speed)
        {
            try
            {
                // Reset before opening, so a failed Open rethrows with Valid already false.
                Valid = false;
                if (serialPort > 0)
                {
                    theSerialPort.PortName = String.Format("COM{0}", serialPort);
                    theSerialPort.BaudRate = speed;
                    theSerialPort.Open();
                    // The polling thread calls the DataReceived handler with null event arguments
                    // every 50 ms until the port closes.
                    if (Type.GetType("Mono.Runtime") != null) // Mono ne déclenche jamais DataReceived
                        new Thread(() => { while (theSerialPort.IsOpen) { theSerialPort_DataReceived(theSerialPort, null); Thread.Sleep(50); } }) { IsBackground = true }.Start();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Termine le RD8000 (fermeture du port sérial)
        /// </summary>
        public void Stop()
        {
            try
            {
                // Only closes the port; Valid and the last decoded values stay, and no OnChange is
                // raised.
                if (theSerialPort.IsOpen)
                    theSerialPort.Close();
            }
            catch (Exception)
            {
            }
        }

        private void tmDebug_Tick(object sender, EventArgs e)
        {
            // Exemple de trame
            try
            {
                // Feeds the sample through the decoder and notifies as if it had arrived: ID 303,
                // depth 13, current 30, gradient 29.
                DecodeTrameRD8000("$RD8K,2,2,F03,0303,CD,320Hz,53,---,L,L,cm,13,mA,30,dB,29,dBuV,0,*18");
                PostOnChange();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Releases the port and timer held in components.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the port and timer inside components, so Dispose releases them, and sets the
        /// timer to tick every 10000 ms with the sample-sentence handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            theSerialPort = new System.IO.Ports.SerialPort(components);
            tmDebug = new System.Windows.Forms.Timer(components);
            theSerialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(theSerialPort_DataReceived);
            tmDebug.Interval = 10000;
            tmDebug.Tick += new System.EventHandler(tmDebug_Tick);
        }

    }
    #endregion RD8000
}
