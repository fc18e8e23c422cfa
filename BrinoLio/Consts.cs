/*
 * Shared game constants: the sizes of a draw, the names of the 11 wheels in index order, labels
 * for positions and monthly draw order, and enums for win types carrying display and storage
 * attributes. The static constructor fills DictRuote with one Ruota per wheel index on first use
 * of the class.
 */
using System.Collections.Generic;
using MSUtilities;

namespace BrinoLio
{
    public static class Consts
	{
		/// <summary>
		/// This value and RUOTA_STATISTICHE_GLOBALI both lie outside the wheel index range 0 to
		/// MAX_RUOTE-1.
		/// </summary>
		public static int INDICE_RUOTA_TUTTE = 99;
        public static int RUOTA_STATISTICHE_GLOBALI = -1;
        public static int MAX_NUMERI_RUOTA = 5;
        public static int MAX_RUOTE = 11;
        public static int MAX_NUMERI = 90;

        /// <summary>
        /// Ruote and RuoteBreve share the wheel index order, and each has MAX_RUOTE entries.
        /// </summary>
        public static string[] Ruote = { "Bari", "Cagliari", "Firenze", "Genova", "Milano", "Napoli", "Palermo", "Roma", "Torino", "Venezia", "Nazionale" };

        public static string[] RuoteBreve = { "BA", "CA", "FI", "GE", "MI", "NA", "PA", "RM", "TO", "VE", "RN" };

        /// <summary>
        /// One label per position in a wheel's draw, MAX_NUMERI_RUOTA entries in all.
        /// </summary>
        public static string[] PosizioniInRuota = { "Prima", "Seconda", "Terza", "Quarta", "Quinta" };

        /// <summary>
        /// Thirteen numbered positions plus a final entry for the last draw of a month, 14 entries
        /// in all.
        /// </summary>
        public static string[] IndiceEstrattivoMensile = { "1° estrazione", "2° estrazione", "3° estrazione", "4° estrazione", "5° estrazione", "6° estrazione", "7° estrazione", "8° estrazione", "9° estrazione", "10° estrazione", "11° estrazione", "12° estrazione", "13° estrazione", "Ultima estrazione" };

        /// <summary>
        /// Each value is one less than the count of numbers the win needs, from one for Estratto to
        /// five for Cinquina; DBValue repeats the value as a string.
        /// </summary>
        public enum TipoSortita
        {
            [Description("Estratto")]
            [ShortDescription("Estr.")]
            [DBValue("0")]
            [Visible(true)]
            Estratto = 0,

            [Description("Ambo")]
            [ShortDescription("Ambo")]
            [DBValue("1")]
            [Visible(true)]
            Ambo = 1,

            [Description("Terno")]
            [ShortDescription("Terno")]
            [DBValue("2")]
            [Visible(true)]
            Terno = 2,

            [Description("Quaterna")]
            [ShortDescription("Quat.")]
            [DBValue("3")]
            [Visible(true)]
            Quaterna = 3,

            [Description("Cinquina")]
            [ShortDescription("Cinq.")]
            [DBValue("4")]
            [Visible(true)]
            Cinquina = 4
        }

        /// <summary>
        /// Has the same values and attributes as TipoSortita up to Quaterna, so values convert
        /// between the two by casting.
        /// </summary>
        public enum TipoSortitaFinoQuaterna
        {
            [Description("Estratto")]
            [ShortDescription("Estr.")]
            [DBValue("0")]
            [Visible(true)]
            Estratto = 0,

            [Description("Ambo")]
            [ShortDescription("Ambo")]
            [DBValue("1")]
            [Visible(true)]
            Ambo = 1,

            [Description("Terno")]
            [ShortDescription("Terno")]
            [DBValue("2")]
            [Visible(true)]
            Terno = 2,

            [Description("Quaterna")]
            [ShortDescription("Quat.")]
            [DBValue("3")]
            [Visible(true)]
            Quaterna = 3
        }

        /// <summary>
        /// Has the same numeric values as TipoSortita, without attributes.
        /// </summary>
        public enum TipoVincita
        {
            Estratto = 0,
            Ambo = 1,
            Terno = 2,
            Quaterna = 3,
            Cinquina = 4
        }

        public static List<Ruota> DictRuote = new List<Ruota>();
        /// <summary>
        /// Field initializers run before this body, so DictRuote already exists here; entry r is
        /// the Ruota for index r.
        /// </summary>
        static Consts()
        {
            for (int r = 0; r < MAX_RUOTE; r++)
            {
                Ruota ruota = new Ruota(r);
                DictRuote.Add(ruota);
            }
        }
    }
}
