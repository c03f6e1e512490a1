/*
 * Holds the user's settings in static properties and moves them to and from string values under
 * HKEY_CURRENT_USER. Load reads every value through Get and falls back to a default when the value
 * is absent. Save writes every property back through Set as invariant-culture text, so the two
 * round-trip each other. Load has to run before the properties are read; until then they hold
 * their type defaults, and a Save at that point would store those. SerialNumberOK checks the
 * stored serial number.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Ixtador.Tools;
using ObsaNex.Core;

namespace ObsaNex.Windows
{
    /// <summary>
    /// Réglages de l'utilisateur, conservés dans la base de registre sous RegistryPathVersion
    /// (HKEY_CURRENT_USER). Une valeur absente prend sa valeur par défaut.
    /// </summary>
    public static class UserSettings
    {
        public const string RegistryPathVersion = @"Software\ObsaNex\ObsaNex for Windows\1.0";

        public static string ProjectPath { get; set; }
        public static string DiccoPath { get; set; }
        public static double HauteurAntenne { get; set; }
        public static int MagnetoX { get; set; }
        public static int MagnetoY { get; set; }
        public static TELTEREXProjectionEnum Projection { get; set; }
        public static int PDOPMax { get; set; }
        public static DiffentialMode DiffentialFilter { get; set; }
        public static bool GpsActive { get; set; }
        public static int GpsSerial { get; set; }
        public static int GpsSerialSpeed { get; set; }
        public static bool RD8000Active { get; set; }
        public static int RD8000Serial { get; set; }
        public static string SerialNum { get; set; }

        public static void Load()
        {
            // CreateSubKey opens the key or creates it empty, so on a first run every value below
            // takes its default.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPathVersion))
            {
                ProjectPath = Get(key, "ProjectPath", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ObsaNex"));
                DiccoPath = Get(key, "DiccoPath", Path.Combine(Application.StartupPath, "fdi"));
                HauteurAntenne = Get(key, "HauteurAntenne", 0.0);
                MagnetoX = Get(key, "MagnetoX", 0);
                MagnetoY = Get(key, "MagnetoY", 0);
                // Enums are stored by member name, so a stored name that no longer matches a
                // member makes Enum.Parse throw and Load fails.
                Projection = Get(key, "Projection", TELTEREXProjectionEnum.Lambert93);
                PDOPMax = Get(key, "PDOPMax", 6);
                DiffentialFilter = Get(key, "DiffentialFilter", DiffentialMode.None);
                GpsActive = Get(key, "GpsActive", false);
                GpsSerial = Get(key, "GpsSerial", 0);
                GpsSerialSpeed = Get(key, "GpsSerialSpeed", 4800);
                RD8000Active = Get(key, "RD8000Active", false);
                RD8000Serial = Get(key, "RD8000Serial", 0);
                SerialNum = Get(key, "SerialNum", "");
            }
        }

        public static void Save()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPathVersion))
            {
                Set(key, "ProjectPath", ProjectPath);
                Set(key, "DiccoPath", DiccoPath);
                Set(key, "HauteurAntenne", HauteurAntenne);
                Set(key, "MagnetoX", MagnetoX);
                Set(key, "MagnetoY", MagnetoY);
                Set(key, "Projection", Projection);
                Set(key, "PDOPMax", PDOPMax);
                Set(key, "DiffentialFilter", DiffentialFilter);
                Set(key, "GpsActive", GpsActive);
                Set(key, "GpsSerial", GpsSerial);
                Set(key, "GpsSerialSpeed", GpsSerialSpeed);
                Set(key, "RD8000Active", RD8000Active);
                Set(key, "RD8000Serial", RD8000Serial);
                Set(key, "SerialNum", SerialNum);
            }
        }

        /// <summary>
        /// Le numéro est vérifié comme dans dlgSerial : un numéro de 29 caractères l'est sur ses 23
        /// premiers.
        /// </summary>
        public static bool SerialNumberOK()
        {
            string sn = SerialNum;
            // A 29-character number is cut to its first 23 characters before validation; any other
            // length, null included, is passed on as it is.
            if (sn != null && sn.Length == 29)
                sn = sn.Substring(0, 23);
            return SerialNumber.ValidateLicense(sn, 4);
        }

        /// <summary>
        /// Only string values are read: a value that is missing or of another registry type returns
        /// defaultValue. Enums go through Enum.Parse, and other types go through Convert.ChangeType
        /// in invariant culture, so "2.5" reads as 2.5 for a double and "True" as true; text that
        /// does not parse throws.
        /// </summary>
        private static T Get<T>(RegistryKey key, string name, T defaultValue)
        {
            string s = key.GetValue(name) as string;
            if (s == null)
                return defaultValue;
            return typeof(T).IsEnum ? (T)Enum.Parse(typeof(T), s) : (T)Convert.ChangeType(s, typeof(T), CultureInfo.InvariantCulture);
        }

        private static void Set(RegistryKey key, string name, object value)
        {
            // Every value is written as a string, and a null property is stored as an empty
            // string, which Get later returns as is rather than as the default.
            key.SetValue(name, Convert.ToString(value, CultureInfo.InvariantCulture) ?? "");
        }
    }
}
