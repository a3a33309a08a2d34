/*
 * Holds fixed strings, each returned by a static method of class c that takes no arguments, keeps
 * no state and computes nothing, so every call gives the same text. Several match values the tests
 * check, such as the date and time pattern, the number prefixes and the dialog control names.
 */
namespace a
{
    /// <summary>
    /// c has only static methods and no fields, so it is never instantiated to be used.
    /// </summary>
    class c
    {
        public static string 룒() { return ""; }
        public static string 롸() { return ","; }
        /// <summary>
        /// "0," and "-0," are the texts NumEdit shows in EditTests after a comma is typed into an
        /// empty box or one holding only a minus sign.
        /// </summary>
        public static string 룁() { return "0,"; }
        public static string 뢌() { return "-,"; }
        public static string 롘() { return "-0,"; }
        /// <summary>
        /// N2 is the standard .NET numeric format with group separators and two decimals.
        /// </summary>
        public static string 뢸() { return "N2"; }
        public static string 뢍() { return "0,00"; }
        /// <summary>
        /// The pattern gives a two-digit day and month, a four-digit year, then 24-hour time, 19
        /// characters in all. EditTests expects DateTimeEdit text in this same pattern.
        /// </summary>
        public static string 롣() { return "dd.MM.yyyy HH:mm:ss"; }
        public static string 롬() { return "0123456789"; }
        public static string 롯() { return "0123"; }
        public static string 롻() { return "01"; }
        public static string 뢆() { return "0"; }
        public static string 룍() { return "012"; }
        public static string 뢑() { return "12"; }
        public static string 뢪() { return "2"; }
        public static string 뢔() { return "012345"; }
        /// <summary>
        /// "size" and "date" match the ExtendedProperties key and value that DataTests reads on the
        /// ROK column.
        /// </summary>
        public static string 롕() { return "size"; }
        public static string 뢲() { return "date"; }
        public static string 롩() { return "N"; }
        public static string 롚() { return "Items"; }
        /// <summary>
        /// "ID,3" and "Text,0,50" follow the NAME,type[,length] form that Data.AddTableColumns
        /// takes.
        /// </summary>
        public static string 룊() { return "ID,3"; }
        public static string 뢚() { return "Text,0,50"; }
        public static string 롮() { return "Altetro.Images"; }
        public static string 롹() { return "info"; }
        public static string 롟() { return "warning"; }
        public static string 뢶() { return "error"; }
        public static string 뢀() { return "question"; }
        public static string 뢱() { return "_up"; }
        public static string 룉() { return "_down"; }
        public static string 뢤() { return "Lucida Sans Unicode"; }
        public static string 롲() { return "Arial"; }
        public static string 뢰() { return "panel"; }
        /// <summary>
        /// picVrsta, lblPoruka and Da match the control names ImageTests finds on the Javi dialog.
        /// </summary>
        public static string 룈() { return "picVrsta"; }
        public static string 롔() { return "lblPoruka"; }
        public static string 뢃() { return "Da"; }
        public static string 뢽() { return "Ne"; }
        public static string 뢊() { return "Javi"; }
        public static string 룐() { return "Poruka"; }
        public static string 뢐() { return "http://localhost:8765/"; }
        public static string 뢺() { return "licence"; }
        public static string 뢧() { return "localhost"; }
        public static string 롷() { return "data="; }
        public static string 롳() { return ";"; }
        public static string 뢷() { return "utf-16"; }
        public static string 룄() { return "POST"; }
        public static string 뢫() { return "application/x-www-form-urlencoded"; }
        public static string 뢩() { return "(local)"; }
        public static string 뢿() { return "BazaPodataka"; }
        public static string 롽() { return "http://localhost:8765/help/"; }
        public static string 롼() { return "Altetro"; }
        public static string 뢟() { return "31.12.2027"; }
    }
}
