namespace ObsaNex.Core
{
    /// <summary>
    /// To get EPSG code http://spatialreference.org/
    /// French part : https://fr.wikipedia.org/wiki/Liste_des_codes_ID_des_syst%C3%A8mes_de_r%C3%A9f%C3%A9rence_spatiale_EPSG_pour_la_France
    /// SRID
    /// 4326 => standard GIS WGS84 projection, longitude and latitude, decimal
    /// </summary>
    public enum TELTEREXProjectionEnum
    {
        /// <summary>
        /// Outside the Lambert range and Google, each value doubles as the numeric code passed to
        /// the projection lookup. A new member without its own case in getProjectionString must
        /// therefore be a valid EPSG code.
        /// </summary>
        WGS84 = 0,

        #region lambert 1, 2, 3, 4 : https://fsasig.ismer.fr/gis/srs/Cartes_ign.htm  et http://camptocamp.makina-corpus.net/epsg/0123
        /// <summary>
        /// Values 1 to 9 are internal numbers, not EPSG codes. ProjectionHelper maps each one
        /// explicitly to an EPSG code between 27561 and 27574, or to 2154 for Lambert93.
        /// </summary>
        LambertI = 1,
        LambertICarto = 2,
        LambertII = 3,
        LambertIIe = 4,
        LambertIII = 5,
        LambertIIICarto = 6,
        LambertIV = 7,
        LambertIVCarto = 8,
        Lambert93 = 9,
        #endregion

        // Belgium
        Lambert_Belge72 = 31370, //Lambert 72 (Belgique)   451.35/442.705/609.28, -0.8721/-4.3292/-3.532 , 6.67960

        //fort de desaix Martinique
        Martinique_UTM_20N_Fort_Desaix = 2973,

        // IGN Radar Cartes
        CC42 = 31371,
        /// <summary>
        /// The CC values are internal numbers. ProjectionHelper builds each zone's definition by
        /// hand rather than looking these numbers up.
        /// </summary>
        CC43 = 31372,
        CC44 = 31373,
        CC45 = 31374,
        CC46 = 31375,
        CC47 = 31376,
        CC48 = 31377,
        CC49 = 31378,
        CC50 = 31379,

        RGR92 = 2975,

        RGFG95 = 4624,

        // New Caledonie
        RGNC9193 = 3163, // RGNC 1991-93 / Lambert New Caledonia

        //GoogleMercator
        Google = 2974,

        // Spain projection : http://spatialreference.org/ref/epsg/25828/
        GCS_S42 = 37257,
        /// <summary>
        /// These GRS80 zones have no special case, so their values go straight to the EPSG lookup.
        /// </summary>
        SPAIN_UTM28N_GRS80 = 25828, // ETRS89 / UTM zone 28N
        SPAIN_UTM29N_GRS80 = 25829, // ETRS89 / UTM zone 29N
        SPAIN_UTM30N_GRS80 = 25830, // ETRS89 / UTM zone 30N
        SPAIN_UTM31N_GRS80 = 25831, // ETRS89 / UTM zone 31N

        /// <summary>
        /// The ED50 zones carry explicit Proj4 strings in ProjectionHelper, so these numbers are
        /// not passed to the lookup.
        /// </summary>
        SPAIN_UTM28N_ED50 = 25832, // ED50 / UTM zone 28N
        SPAIN_UTM29N_ED50 = 25833, // ED50 / UTM zone 29N
        SPAIN_UTM30N_ED50 = 25834, // ED50 / UTM zone 30N
        SPAIN_UTM31N_ED50 = 25835, // ED50 / UTM zone 31N

        // WGS 84 / UTM zone north (north half of the Earth divided in 6° wide slices, 60 slices in total)
        UTM83_1N = 32601,             // WGS 84 / UTM zone 1N
        /// <summary>
        /// The north zone code is 32600 plus the zone number, so zone n is 32600+n. For example,
        /// zone 31N is 32631.
        /// </summary>
        UTM83_2N = 32602,             // WGS 84 / UTM zone 2N
        UTM83_3N = 32603,             // WGS 84 / UTM zone 3N
        UTM83_4N = 32604,             // WGS 84 / UTM zone 4N
        UTM83_5N = 32605,             // WGS 84 / UTM zone 5N
        UTM83_6N = 32606,             // WGS 84 / UTM zone 6N
        UTM83_7N = 32607,             // WGS 84 / UTM zone 7N
        UTM83_8N = 32608,             // WGS 84 / UTM zone 8N
        UTM83_9N = 32609,             // WGS 84 / UTM zone 9N
        UTM83_10N = 32610,            // WGS 84 / UTM zone 10N
        UTM83_11N = 32611,            // WGS 84 / UTM zone 11N
        UTM83_12N = 32612,            // WGS 84 / UTM zone 12N
        UTM83_13N = 32613,            // WGS 84 / UTM zone 13N
        UTM83_14N = 32614,            // WGS 84 / UTM zone 14N
        UTM83_15N = 32615,            // WGS 84 / UTM zone 15N
        UTM83_16N = 32616,            // WGS 84 / UTM zone 16N
        UTM83_17N = 32617,            // WGS 84 / UTM zone 17N
        UTM83_18N = 32618,            // WGS 84 / UTM zone 18N
        UTM83_19N = 32619,            // WGS 84 / UTM zone 19N
        UTM83_20N = 32620,            // WGS 84 / UTM zone 20N
        UTM83_21N = 32621,            // WGS 84 / UTM zone 21N
        UTM83_22N = 32622,            // WGS 84 / UTM zone 22N
        UTM83_23N = 32623,            // WGS 84 / UTM zone 23N
        UTM83_24N = 32624,            // WGS 84 / UTM zone 24N
        UTM83_25N = 32625,            // WGS 84 / UTM zone 25N
        UTM83_26N = 32626,            // WGS 84 / UTM zone 26N
        UTM83_27N = 32627,            // WGS 84 / UTM zone 27N
        UTM83_28N = 32628,            // WGS 84 / UTM zone 28N
        UTM83_29N = 32629,            // WGS 84 / UTM zone 29N
        UTM83_30N = 32630,            // WGS 84 / UTM zone 30N
        UTM83_31N = 32631,            // WGS 84 / UTM zone 31N
        UTM83_32N = 32632,            // WGS 84 / UTM zone 32N
        UTM83_33N = 32633,            // WGS 84 / UTM zone 33N
        UTM83_34N = 32634,            // WGS 84 / UTM zone 34N
        UTM83_35N = 32635,            // WGS 84 / UTM zone 35N
        UTM83_36N = 32636,            // WGS 84 / UTM zone 36N
        UTM83_37N = 32637,            // WGS 84 / UTM zone 37N
        UTM83_38N = 32638,            // WGS 84 / UTM zone 38N
        UTM83_39N = 32639,            // WGS 84 / UTM zone 39N
        UTM83_40N = 32640,            // WGS 84 / UTM zone 40N
        UTM83_41N = 32641,            // WGS 84 / UTM zone 41N
        UTM83_42N = 32642,            // WGS 84 / UTM zone 42N
        UTM83_43N = 32643,            // WGS 84 / UTM zone 43N
        UTM83_44N = 32644,            // WGS 84 / UTM zone 44N
        UTM83_45N = 32645,            // WGS 84 / UTM zone 45N
        UTM83_46N = 32646,            // WGS 84 / UTM zone 46N
        UTM83_47N = 32647,            // WGS 84 / UTM zone 47N
        UTM83_48N = 32648,            // WGS 84 / UTM zone 48N
        UTM83_49N = 32649,            // WGS 84 / UTM zone 49N
        UTM83_50N = 32650,            // WGS 84 / UTM zone 50N
        UTM83_51N = 32651,            // WGS 84 / UTM zone 51N
        UTM83_52N = 32652,            // WGS 84 / UTM zone 52N
        UTM83_53N = 32653,            // WGS 84 / UTM zone 53N
        UTM83_54N = 32654,            // WGS 84 / UTM zone 54N
        UTM83_55N = 32655,            // WGS 84 / UTM zone 55N
        UTM83_56N = 32656,            // WGS 84 / UTM zone 56N
        UTM83_57N = 32657,            // WGS 84 / UTM zone 57N
        UTM83_58N = 32658,            // WGS 84 / UTM zone 58N
        UTM83_59N = 32659,            // WGS 84 / UTM zone 59N
        UTM83_60N = 32660,            // WGS 84 / UTM zone 60N

        // WGS 84 / UTM zone south (south half of the Earth divided in 6° wide slices, 60 slices in total)
        UTM83_1S = 32701,             // WGS 84 / UTM zone 1S
        /// <summary>
        /// The south zone code is 32700 plus the zone number. For example, zone 20S is 32720.
        /// </summary>
        UTM83_2S = 32702,             // WGS 84 / UTM zone 2S
        UTM83_3S = 32703,             // WGS 84 / UTM zone 3S
        UTM83_4S = 32704,             // WGS 84 / UTM zone 4S
        UTM83_5S = 32705,             // WGS 84 / UTM zone 5S
        UTM83_6S = 32706,             // WGS 84 / UTM zone 6S
        UTM83_7S = 32707,             // WGS 84 / UTM zone 7S
        UTM83_8S = 32708,             // WGS 84 / UTM zone 8S
        UTM83_9S = 32709,             // WGS 84 / UTM zone 9S
        UTM83_10S = 32710,            // WGS 84 / UTM zone 10S
        UTM83_11S = 32711,            // WGS 84 / UTM zone 11S
        UTM83_12S = 32712,            // WGS 84 / UTM zone 12S
        UTM83_13S = 32713,            // WGS 84 / UTM zone 13S
        UTM83_14S = 32714,            // WGS 84 / UTM zone 14S
        UTM83_15S = 32715,            // WGS 84 / UTM zone 15S
        UTM83_16S = 32716,            // WGS 84 / UTM zone 16S
        UTM83_17S = 32717,            // WGS 84 / UTM zone 17S
        UTM83_18S = 32718,            // WGS 84 / UTM zone 18S
        UTM83_19S = 32719,            // WGS 84 / UTM zone 19S
        UTM83_20S = 32720,            // WGS 84 / UTM zone 20S
        UTM83_21S = 32721,            // WGS 84 / UTM zone 21S
        UTM83_22S = 32722,            // WGS 84 / UTM zone 22S
        UTM83_23S = 32723,            // WGS 84 / UTM zone 23S
        UTM83_24S = 32724,            // WGS 84 / UTM zone 24S
        UTM83_25S = 32725,            // WGS 84 / UTM zone 25S
        UTM83_26S = 32726,            // WGS 84 / UTM zone 26S
        UTM83_27S = 32727,            // WGS 84 / UTM zone 27S
        UTM83_28S = 32728,            // WGS 84 / UTM zone 28S
        UTM83_29S = 32729,            // WGS 84 / UTM zone 29S
        UTM83_30S = 32730,            // WGS 84 / UTM zone 30S
        UTM83_31S = 32731,            // WGS 84 / UTM zone 31S
        UTM83_32S = 32732,            // WGS 84 / UTM zone 32S
        UTM83_33S = 32733,            // WGS 84 / UTM zone 33S
        UTM83_34S = 32734,            // WGS 84 / UTM zone 34S
        UTM83_35S = 32735,            // WGS 84 / UTM zone 35S
        UTM83_36S = 32736,            // WGS 84 / UTM zone 36S
        UTM83_37S = 32737,            // WGS 84 / UTM zone 37S
        UTM83_38S = 32738,            // WGS 84 / UTM zone 38S
        UTM83_39S = 32739,            // WGS 84 / UTM zone 39S
        UTM83_40S = 32740,            // WGS 84 / UTM zone 40S
        UTM83_41S = 32741,            // WGS 84 / UTM zone 41S
        UTM83_42S = 32742,            // WGS 84 / UTM zone 42S
        UTM83_43S = 32743,            // WGS 84 / UTM zone 43S
        UTM83_44S = 32744,            // WGS 84 / UTM zone 44S
        UTM83_45S = 32745,            // WGS 84 / UTM zone 45S
        UTM83_46S = 32746,            // WGS 84 / UTM zone 46S
        UTM83_47S = 32747,            // WGS 84 / UTM zone 47S
        UTM83_48S = 32748,            // WGS 84 / UTM zone 48S
        UTM83_49S = 32749,            // WGS 84 / UTM zone 49S
        UTM83_50S = 32750,            // WGS 84 / UTM zone 50S
        UTM83_51S = 32751,            // WGS 84 / UTM zone 51S
        UTM83_52S = 32752,            // WGS 84 / UTM zone 52S
        UTM83_53S = 32753,            // WGS 84 / UTM zone 53S
        UTM83_54S = 32754,            // WGS 84 / UTM zone 54S
        UTM83_55S = 32755,            // WGS 84 / UTM zone 55S
        UTM83_56S = 32756,            // WGS 84 / UTM zone 56S
        UTM83_57S = 32757,            // WGS 84 / UTM zone 57S
        UTM83_58S = 32758,            // WGS 84 / UTM zone 58S
        UTM83_59S = 32759,            // WGS 84 / UTM zone 59S
        UTM83_60S = 32760,            // WGS 84 / UTM zone 60S

        /// <summary>
        /// Like WGS84, RGF93 is treated as a degree-based system when the map unit is chosen.
        /// </summary>
        RGF93 = 4171,

        None =  2975, // For undefined projection
    }
}
