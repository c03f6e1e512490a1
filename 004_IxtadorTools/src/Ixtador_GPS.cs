/*
 * Reads NMEA 0183 sentences line by line from a serial port and keeps the latest GPS/GLONASS fix:
 * position, time and date, altitude, speed, heading, PDOP, satellite counts and a per-satellite
 * sky table. Each received line has its checksum cut off and its talker prefix removed, and the
 * sentence type picks one decoder that writes into shared fields. Only GGA and Stop raise
 * OnChange, synchronously on the SynchronizationContext captured in the constructor, so values
 * from other sentences reach subscribers at the next GGA. Start opens the port; Constellations
 * merges both systems' tables when read.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Ixtador.Tools
{
    /// <summary>
    /// Représentation d'un système satellitaire (GPS, GLONASS, GNSS)
    /// </summary>
    public class GpsControl : System.ComponentModel.Component
    {
        // Delegation
        public delegate void GpsChangedHandler(GpsControl sender);

        /// <summary>
        /// Twelve slots per system: GSV messages 1 to 3 carry four satellites each and fill slots
        /// 0-3, 4-7 and 8-11.
        /// </summary>
        const int NB_SAT_IN_CONSTELLATION = 12;

        /// <summary>
        /// Which talker sent a sentence; GNSS (the $GN prefix) is handled as a combined fix that
        /// writes the GPS counts and zeroes the GLONASS ones.
        /// </summary>
        private enum SatType
        {
            GPS,
            Glonass,
            GNSS
        }

        /// <summary>
        /// Context that was current when the control was constructed; PostOnChange sends events
        /// through it, so OnChange handlers run on that thread.
        /// </summary>
        private SynchronizationContext m_Context;
        /// <summary>
        /// Starts at DateTime.MinValue, so until an RMC sentence supplies the day, GGA times are
        /// placed on that minimal date.
        /// </summary>
        private DateTime m_date = DateTime.MinValue;

        /// <summary>
        /// Sky table for GPS satellites, rewritten by GSV; the used-ID list below is replaced
        /// wholesale by each GSA whose first ID is below 33.
        /// </summary>
        private Constellation[] m_ConstellationsGps = new Constellation[NB_SAT_IN_CONSTELLATION];
        private List<int> SatsUsedGps = new List<int>();

        /// <summary>
        /// Same pair for GLONASS; a GSA whose first ID is 33 or more, or that lists no satellites,
        /// lands in this list.
        /// </summary>
        private Constellation[] m_ConstellationsGlonass = new Constellation[NB_SAT_IN_CONSTELLATION];
        private List<int> SatsUsedGlonass = new List<int>();

        /// <summary>
        /// GGA fix-quality field, stored as an integer.
        /// </summary>
        private int m_dgps;
        private double m_pdop;
        private double m_latitude;
        private double m_longitude;
        private float m_Cap;
        /// <summary>
        /// Kept in km/h whichever sentence sets it: RMC converts from knots, VTG reads its km/h
        /// field.
        /// </summary>
        private float m_Speed_kmh;
        private double m_altitudeMSL;
        private double m_altitudeHAE;
        private bool m_Valid;

        /// <summary>
        /// Used counts come from GGA field 7 and viewed counts from GSV field 3; NbSatUsed and
        /// NbSatViewed add both systems.
        /// </summary>
        private int m_NbSatUsedGps;
        private int m_NbSatViewedGps;

        private int m_NbSatUsedGlonass;
        private int m_NbSatViewedGlonass;

        private System.ComponentModel.IContainer components;
        private System.IO.Ports.SerialPort theSerialPort;
        private System.Windows.Forms.Timer tmrDebug;

        public Constellation[] Constellations
        {
            get
            {
                // Refreshes each slot's used flag from the latest GSA lists at read time, since
                // GSA and GSV arrive as separate sentences.
                for (int i = 0; i < NB_SAT_IN_CONSTELLATION; i++)
                {
                    m_ConstellationsGps[i].m_isUsed = SatsUsedGps.Contains(m_ConstellationsGps[i].m_idSat);
                    m_ConstellationsGlonass[i].m_isUsed = SatsUsedGlonass.Contains(m_ConstellationsGlonass[i].m_idSat);
                }

                // With no GLONASS in view the live GPS array itself is returned, not a copy, so
                // callers see later GSV updates through it.
                if (m_NbSatViewedGlonass == 0)
                    return m_ConstellationsGps;

                //Merge Gps and Glonass data
                Constellation[] ret = new Constellation[12];

                int iMergeSat;
                int iMerged = 0;

                // Unfilled slots stay as empty Constellation objects, so the merged result has 12
                // non-null entries.
                for (iMergeSat = 0; iMergeSat < 12; iMergeSat++)
                    ret[iMergeSat] = new Constellation();


                //First Pass : Gps Satellites in view or used
                for (iMergeSat = 0; iMergeSat < 12; iMergeSat++)
                {
                    // A slot qualifies if its signal strength is above zero or it is in a used
                    // list; GPS entries are placed first.
                    if (m_ConstellationsGps[iMergeSat].m_power > 0 || m_ConstellationsGps[iMergeSat].m_isUsed)
                    {
                        ret[iMerged] = m_ConstellationsGps[iMergeSat];
                        iMerged++;
                        if (iMerged == 12) return ret;

                    }
                }

                //Second Pass : Glonass Satellites in view or used
                for (iMergeSat = 0; iMergeSat < 12; iMergeSat++)
                {
                    // Capped at 12: with 5 GPS and 9 GLONASS satellites qualifying, the result
                    // holds the 5 GPS and the first 7 GLONASS entries. These are the same objects
                    // as in the internal arrays, so their fields keep changing with later
                    // sentences.
                    if (m_ConstellationsGlonass[iMergeSat].m_power > 0 || m_ConstellationsGlonass[iMergeSat].m_isUsed)
                    {
                        ret[iMerged] = m_ConstellationsGlonass[iMergeSat];
                        iMerged++;
                        if (iMerged == 12) return ret;
                    }
                }


                return ret;
            }
        }

        /// <summary>
        /// Evenement de changement d'état de la centrale
        /// </summary>
        public event GpsChangedHandler OnChange;
        /// <summary>
        /// Send is synchronous: when called from the reading path, the serial thread waits, still
        /// holding the port lock, until every OnChange handler has finished on the captured
        /// context. A non-null context is needed whenever OnChange has subscribers.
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


        /// <summary>
        /// Retourne l'état d'ouverture du port série
        /// </summary>
        public bool Valid
        {
            get
            {
                // True only while the port object exists and is open, whether or not any sentence
                // has been decoded.
                return (theSerialPort != null && theSerialPort.IsOpen);
            }
        }

        /// <summary>
        /// Retourne se status de différentiel, dgps = 0 sans correction, dgps = 1 dgps est activé
        /// </summary>
        public int dgps
        {
            get { return m_dgps; }
        }

        /// <summary>
        /// DateTime de la centrale
        /// </summary>
        public DateTime Date
        {
            get { return m_date; }
        }

        /// <summary>
        /// Altitude MSL
        /// </summary>
        public double AltitudeMSL
        {
            get { return m_altitudeMSL; }
        }

        /// <summary>
        /// Altitude ref HAE
        /// </summary>
        public double AltitudeHAE
        {
            get { return m_altitudeHAE; }
        }

        /// <summary>
        /// Cap
        /// </summary>
        public float Cap
        {
            get { return m_Cap; }
        }

        /// <summary>
        /// Latitude actuelle
        /// </summary>
        public double Latitude
        {
            get { return m_latitude; }
        }

        /// <summary>
        /// LOngitude actuelle
        /// </summary>
        public double Longitude
        {
            get { return m_longitude; }
        }

        /// <summary>
        /// Retourne le ratio Pdop
        /// </summary>
        public double pDop
        {
            get { return m_pdop; }
        }

        /// <summary>
        /// Retourne le nombre de satellites utilisés
        /// </summary>
        public int NbSatUsed
        {
            get { return m_NbSatUsedGps + m_NbSatUsedGlonass; }
        }

        /// <summary>
        /// Retourne le nombre de satellites vus
        /// </summary>
        public int NbSatViewed
        {
            get { return m_NbSatViewedGps + m_NbSatViewedGlonass; }
        }

        /// <summary>
        /// Vitesse du GPS
        /// </summary>
        public float Speed_kmh
        {
            get { return m_Speed_kmh; }
        }


        /// <summary>
        /// Constructeur du contrôle
        /// </summary>
        public GpsControl()
        {
            InitializeComponent();
            // Captured after InitializeComponent; whichever thread constructs the control receives
            // the OnChange calls.
            m_Context = SynchronizationContext.Current;

            // Every slot gets an object up front, since the decoders and the Constellations getter
            // write fields without null checks.
            for (int i = 0; i < NB_SAT_IN_CONSTELLATION; i++)
            {
                m_ConstellationsGps[i] = new Constellation();
                m_ConstellationsGlonass[i] = new Constellation();
            }
        }

        /// <summary>
        /// Déclenche la récéption des données NMEA
        /// </summary>
        private void theSerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Lines are decoded here one at a time, in the order they arrive.
                lock (theSerialPort)
                {
                    // Reads whole lines until the input buffer is empty; ReadLine blocks until a
                    // newline, so a trailing partial line waits for its remainder. The lock keeps
                    // the Mono polling thread and the DataReceived event from reading at the same
                    // time.
                    while (theSerialPort.BytesToRead > 0)
                    {
                        handleReceivedBytes(theSerialPort.ReadLine());
                    }
                }
            }
            catch (Exception ex)
            {
                // Read errors are written to the console and dropped; the next call resumes
                // reading.
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Receptionne les trames envoyées par la centrale
        /// </summary>
        private void handleReceivedBytes(object state)
        {
            // A non-string argument gives null, whose Contains call throws into the catch below.
            string line = state as string;
            if (theSerialPort.IsOpen)
            {
                try
                {
                    SatType satType = SatType.GPS;
                    // Drops the checksum: "$GPGGA,...*hh" keeps only "$GPGGA,...".
                    if (line.Contains("*"))
                        line = line.Substring(0, line.IndexOf('*'));

                    // Any $-sentence loses its first three characters, e.g. "$GPGGA,..." becomes
                    // "GGA,...", so in the decoders field 0 is the sentence name. An unknown
                    // talker keeps the default GPS type.
                    if (line.StartsWith("$") && line.Length > 3)
                    {
                        if (line.StartsWith("$GP"))
                            satType = SatType.GPS;
                        else if (line.StartsWith("$GL"))
                            satType = SatType.Glonass;
                        else if (line.StartsWith("$GN"))
                            satType = SatType.GNSS;

                        line = line.Substring(3);
                    }


                    if (line.StartsWith("GGA"))
                    {
                        m_Valid = true;
                        Decode_GGA(line, satType);
                        PostOnChange();
                    }
                    else if (line.StartsWith("GSA"))
                        Decode_GSA(line, satType);

                    else if (line.StartsWith("RMC"))
                        Decode_RMC(line, satType);

                    else if (line.StartsWith("GSV"))
                        Decode_GSV(line, satType);

                    else if (line.StartsWith("VTG"))
                        Decode_VTG(line, satType);

                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Décode la trame GSV
        /// </summary>
        private void Decode_GSV(string sData, SatType satType)
        {
            // Fields after the name: 1 message count, 2 message number, 3 satellites in view, then
            // groups of ID, elevation, azimuth and SNR starting at field 4.
            string[] tblInfos = sData.Split(',');
            int msgNum = int.Parse(tblInfos[2]);

            Constellation[] mConstellations;
            if (satType == SatType.GPS)
            {
                m_NbSatViewedGps = int.Parse(tblInfos[3]);
                mConstellations = m_ConstellationsGps;
            }
            else if (satType == SatType.Glonass)
            {
                m_NbSatViewedGlonass = int.Parse(tblInfos[3]);
                mConstellations = m_ConstellationsGlonass;
            }
            else
            {
                // A $GN GSV is stored in the GPS table and clears the GLONASS view count, which
                // also makes Constellations skip merging.
                m_NbSatViewedGps = int.Parse(tblInfos[3]);
                m_NbSatViewedGlonass = 0;
                mConstellations = m_ConstellationsGps;
            }

            // Empty fields, such as a missing SNR, become "0" so int.Parse accepts them.
            for (int i = 4; i < tblInfos.Length; i++)
            {
                if (tblInfos[i] == "") tblInfos[i] = "0";
            }

            // Clears this message's four slots first; if the next loop throws because the message
            // carries fewer than four groups, the slots it did not reach stay zero instead of
            // keeping older satellites.
            for (int i = 0; i < 4; i++)
            {
                int idx = 4 * (msgNum - 1) + i;
                mConstellations[idx].m_idSat = 0;
                mConstellations[idx].m_elevation = 0;
                mConstellations[idx].m_azimuth = 0;
                mConstellations[idx].m_power = 0;
            }


            // Message number n fills slots 4(n-1) to 4(n-1)+3; e.g. message 2, group i=1 reads
            // fields 8 to 11 into slot 5. Only message numbers 1 to 3 fit the 12 slots; a larger
            // one throws into the caller's catch.
            for (int i = 0; i < 4; i++)
            {
                int idx = 4 * (msgNum - 1) + i;
                int timmy = 4+4*i;
                mConstellations[idx].m_idSat = int.Parse(tblInfos[timmy]);
                mConstellations[idx].m_elevation = int.Parse(tblInfos[timmy + 1]);
                mConstellations[idx].m_azimuth = int.Parse(tblInfos[timmy+2]);
                mConstellations[idx].m_power = int.Parse(tblInfos[timmy+3]);
            }
        }

        /// <summary>
        /// Décode la trame GGA
        /// </summary>
        private void Decode_GGA(string sData, SatType satType)
        {
            // Fields after the name: 1 UTC time, 2-3 latitude and hemisphere, 4-5 longitude and
            // hemisphere, 6 fix quality, 7 satellites used, 9 altitude, 11 geoid separation.
            string[] tblInfos = sData.Split(',');                 // table of params seaprated

            // The used count is stored before the time check, so it updates even when the rest of
            // the sentence is skipped.
            if (satType == SatType.GPS)
                m_NbSatUsedGps = int.Parse(tblInfos[7]);
            else if (satType == SatType.Glonass)
                m_NbSatUsedGlonass = int.Parse(tblInfos[7]);
            else
            {
                m_NbSatUsedGps = int.Parse(tblInfos[7]);
                m_NbSatUsedGlonass = 0;
            }

            // Si le champ n'a pas de valeur, on sors
            if (tblInfos[1] == "")
                return;

            // $GPGGA,hhmmss.ss,llll.ll,a,yyyyy.yy,a,x,xx,x.x,x.x,M,x.x,M,x.x,xxxx*hh 
            double timeStamp = double.Parse(tblInfos[1], System.Globalization.CultureInfo.InvariantCulture);

            // Splits hhmmss.ss: 123519.00 gives 12 hours, 35 minutes and 19 seconds.
            int tHours = (int)Math.Floor(timeStamp / 10000.0);
            timeStamp -= tHours * 10000;
            int tMins = (int)Math.Floor(timeStamp / 100.0);
            timeStamp -= tMins * 100;
            int tSecs = (int)Math.Round(timeStamp);

            // Seconds are added separately because rounding can reach 60, which the constructor
            // would reject; AddSeconds rolls it into the next minute. Year, month and day come
            // from the last RMC date.
            m_date = new DateTime(m_date.Year, m_date.Month, m_date.Day, tHours, tMins, 0).AddSeconds(tSecs);

            // get latitude             ( NMEA gives it in. degs and mins unlike the 360.0 standard)
            double Lat = 0;
            if (tblInfos[2].Trim() != String.Empty)
            {
                try
                {
                    Lat = double.Parse(tblInfos[2], System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {

                }
            }

            // NMEA gives ddmm.mmmm: 4807.038 gives 48 degrees plus 7.038/60, about 48.1173. An
            // empty or unparsable field leaves 0.
            m_latitude = (int)Math.Floor(Lat / 100.0);
            Lat -= m_latitude * 100.0;
            m_latitude = m_latitude + Lat / 60;                             // calculate Latitude 

            // Any value other than N, including an empty field, makes the latitude negative.
            if (tblInfos[3] != "N")  // opposite direction
                m_latitude = -m_latitude;            // ..and toggle sign

            double Lon = 0;
            if (tblInfos[4].Trim() != String.Empty)
            {
                try
                {
                    Lon = double.Parse(tblInfos[4], System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                }
            }

            // Same split with three degree digits: 01131.000 gives 11 + 31/60, about 11.5167.
            m_longitude = (int)Math.Floor(Lon / 100.0);
            Lon -= m_longitude * 100.0;
            m_longitude = m_longitude + Lon / 60;                             // calculate Longitude      

            // Any value other than E, including an empty field, makes the longitude negative.
            if (tblInfos[5] != "E") // opposite direction
                m_longitude = -m_longitude;            // ..and toggle sign

            // An empty fix-quality field makes int.Parse throw, so the altitudes below are not
            // updated and the caller skips OnChange for this sentence.
            m_dgps = int.Parse(tblInfos[6]);

            // Both altitudes are reset to 0, so a sentence without them does not keep the previous
            // fix's values.
            m_altitudeMSL = 0;
            m_altitudeHAE = 0;
            if (tblInfos[9].Trim() != String.Empty)
            {
                try
                {
                    // HAE is the MSL altitude plus the geoid separation in field 11, e.g. 545.4 +
                    // 46.9 = 592.3.
                    m_altitudeMSL = double.Parse(tblInfos[9], System.Globalization.CultureInfo.InvariantCulture);  //altitude AMSL

                    if (tblInfos[11].Trim() != String.Empty)
                    {
                        try
                        {
                            m_altitudeHAE = m_altitudeMSL + double.Parse(tblInfos[11], System.Globalization.CultureInfo.InvariantCulture);     //altitude with standard ref (HAE)
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }

            // Runs whether or not field 9 parsed; without an MSL altitude, HAE ends up as the
            // separation alone, since MSL is still 0.
            if (tblInfos[11].Trim() != String.Empty)        //fall back if no MSL avalaible
            {
                try
                {
                    m_altitudeHAE = m_altitudeMSL + double.Parse(tblInfos[11], System.Globalization.CultureInfo.InvariantCulture);     //altitude with standard ref (HAE)
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Décode la trame RMC
        /// </summary>
        private void Decode_RMC(string sData, SatType satType)
        {
            //  $GPRMC,064459.342,V,5947.7659,N,01412.8026,E,,,150407,,,D*63                //example

            string[] tblInfos = sData.Split(',');

            float Speed;

            try
            {
                // Field 7 is speed over ground in knots; dividing by 0.5399568 (knots per km/h)
                // gives km/h, e.g. 10 knots is about 18.52 km/h. An empty field throws and keeps
                // the previous speed.
                Speed = float.Parse(tblInfos[7], System.Globalization.CultureInfo.InvariantCulture);
                m_Speed_kmh = Speed / 0.5399568f;
            }
            catch
            {
            }

            try
            {
                // Field 8 is the track angle in degrees; an empty field keeps the last heading.
                m_Cap = float.Parse(tblInfos[8], System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
            }

            // Field 9 is ddmmyy: characters 0-1 day, 2-3 month, 4-5 a two-digit year counted from
            // 2000; the time of day is kept from the last GGA. An empty date makes Substring throw
            // into the caller's catch after speed and heading are already stored.
            string date = tblInfos[9];
            m_date = new DateTime(2000 + int.Parse(date.Substring(4)), int.Parse(date.Substring(2, 2)), int.Parse(date.Substring(0, 2)), m_date.Hour, m_date.Minute, m_date.Second);
        }

        /// <summary>
        /// Décode la trame VTG
        /// </summary>
        private void Decode_VTG(string sData, SatType satType)
        {
            //  $GPVTG,221.0,T,,M,0.0,N,0.0,K*5F

            string[] tblInfos = sData.Split(',');  // table of params seaprated

            try
            {
                // Field 1 is the true track in degrees; an empty field keeps the last heading.
                m_Cap = float.Parse(tblInfos[1], System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
            }

            try
            {
                // Field 7 is the speed in km/h, stored without conversion.
                m_Speed_kmh = float.Parse(tblInfos[7], System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Décode la trame GSA
        /// </summary>
        private void Decode_GSA(string sData, SatType satType)
        {
            // Fields after the name: 1 mode, 2 fix type, 3-14 up to twelve satellite IDs, 15 PDOP.
            string[] tblInfos = sData.Split(',');

            // Reset first, so a sentence whose PDOP is missing or unparsable reports 0.
            m_pdop = 0;

            try
            {
                List<int> sats = new List<int>();
                for (int i = 3; i < 15; i++)
                {
                    if (tblInfos[i] != "")
                        sats.Add(int.Parse(tblInfos[i]));
                }

                // The list is routed by its first ID, not by talker: IDs below 33 go to GPS,
                // others to GLONASS, and an empty list replaces the GLONASS one. If an ID fails to
                // parse, neither list changes.
                if (sats.Count > 0 && sats[0] < 33)
                    SatsUsedGps = sats;
                else
                    SatsUsedGlonass = sats;
                m_pdop = double.Parse(tblInfos[15], System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Démarre le GPS (initialisation du port sérial)
        /// </summary>
        public void Start(int serialPort, int speed)
        {
            try
            {
                // Counts are cleared before opening, so a restart does not report the previous
                // session's satellite counts.
                m_NbSatUsedGps = m_NbSatViewedGps = m_NbSatUsedGlonass = m_NbSatViewedGlonass = 0;
                m_Valid = false;
                // A port number of 0 or less leaves the port closed without error; e.g. 3 opens
                // COM3 at the given baud rate.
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
        /// Termine le GPS (fermeture du port sérial)
        /// </summary>
        public void Stop()
        {
            try
            {
                if (theSerialPort.IsOpen)
                {
                    // Repeats both discards until the two counts read zero, then closes.
                    while (theSerialPort.BytesToRead != 0 || theSerialPort.BytesToWrite != 0)
                    {
                        theSerialPort.DiscardInBuffer();
                        theSerialPort.DiscardOutBuffer();
                    }
                    theSerialPort.Close();
                }
                m_Valid = false;
                // Raised even when the port was already closed, so subscribers can read Valid as
                // false.
                PostOnChange();
            }
            catch (Exception)
            {
            }
        }

        private void tmrDebug_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposing the container releases the serial port and timer created in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the port and timer inside components and subscribes the DataReceived handler;
        /// the constructor calls it before capturing the context.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            theSerialPort = new System.IO.Ports.SerialPort(components);
            tmrDebug = new System.Windows.Forms.Timer(components);
            theSerialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(theSerialPort_DataReceived);
            tmrDebug.Tick += new System.EventHandler(tmrDebug_Tick);
        }

    }

    /// <summary>
    /// One satellite slot filled from GSV: ID, elevation and azimuth in degrees, and
    /// signal-to-noise ratio; a zero ID and strength mean an empty slot. m_isUsed is set only by
    /// the Constellations getter.
    /// </summary>
    public class Constellation
    {
        public bool m_isUsed;

        public int m_idSat;
        public double m_azimuth;
        public double m_elevation;
        public double m_power;

        public override string ToString()
        {
            // Shows the ID, with " used" appended for satellites in the last GSA list, e.g. "12
            // used".
            return this.m_idSat + (m_isUsed ? " used" : "");
        }
    }


}
