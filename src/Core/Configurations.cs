namespace Konverter.Core
{
    /// <summary>
    /// Fixed names, field lengths, VAT rate keys and VAT collector codes.
    /// </summary>
    public static class Configurations
    {
        public const string LICENC_FILE_NAME = "fs.dat";
        public const string DATABASE_FILE_NAME = "KonverterDb.sdf";

        // Length of the SZOVEG field of the DOS (Ujegyke, Ujegysz) and the Windows programs.
        public const int UJEGYKE_TEXT_FIELD_LENGTH = 30;
        public const int WUJEGYKE_TEXT_FIELD_LENGTH = 50;

        public const string AFA_KULCS_0 = "0";
        public const string AFA_KULCS_05 = "05";
        public const string AFA_KULCS_07 = "07";
        public const string AFA_KULCS_12 = "12";
        public const string AFA_KULCS_18 = "18";
        public const string AFA_KULCS_20 = "20";
        public const string AFA_KULCS_25 = "25";
        public const string AFA_KULCS_27 = "27";
        public const string AFA_KULCS_FA = "FA";

        public const string AFAGYUJTO_KOD_29 = "29";
        public const string AFAGYUJTO_KOD_64 = "64";
        public const string AFAGYUJTO_KOD_65 = "65";
        public const string AFAGYUJTO_KOD_66 = "66";
        public const string AFAGYUJTO_KOD_72 = "72";
        public const string AFAGYUJTO_KOD_73 = "73";
        public const string AFAGYUJTO_KOD_75 = "75";
    }
}
