#region Helpers
using System.Collections.Generic;
#endregion
namespace BrinoLio
{
    /// <summary>
    /// Lotto arithmetic shared by the engines and the forms.
    /// </summary>
    public static class utility
    {
        /// <summary>
        /// Sum "fuori 90": over 90 it wraps, so the result is always 1..90 (50+60 gives 20).
        /// </summary>
        public static int SommaNovanta(int a, int b)
        {
            int somma = a + b;
            if (somma > Consts.MAX_NUMERI)
                somma -= Consts.MAX_NUMERI;
            return somma;
        }

        /// <summary>
        /// Every combination of classe numbers out of numeri, none when classe exceeds their count.
        /// scelti holds the part already chosen while it recurses; callers pass null.
        /// </summary>
        public static List<Numeri> GetCombinazioniInt(Numeri numeri, int classe, Numeri scelti)
        {
            List<Numeri> combinazioni = new List<Numeri>();
            if (scelti == null)
                scelti = new Numeri();
            if (scelti.Elementi.Count == classe)
            {
                combinazioni.Add(scelti);
                return combinazioni;
            }
            for (int i = 0; i < numeri.Elementi.Count; i++)
            {
                Numeri restanti = new Numeri(numeri.Elementi.GetRange(i + 1, numeri.Elementi.Count - i - 1));
                Numeri nuoviScelti = new Numeri(scelti.Elementi);
                nuoviScelti.Elementi.Add(numeri.Elementi[i]);
                combinazioni.AddRange(GetCombinazioniInt(restanti, classe, nuoviScelti));
            }
            return combinazioni;
        }

        /// <summary>
        /// Estratto for one number, Ambo for two, up to Cinquina for five.
        /// </summary>
        public static Consts.TipoSortita GetTipoSortita(Numeri numeri)
        {
            return (Consts.TipoSortita)(numeri.Elementi.Count - 1);
        }

        /// <summary>
        /// The pairs that keep one number of the ambo and move the other one step, 90 and 1 being
        /// neighbours: {10,20} gives {9,20} {11,20} {10,19} {10,21}. A step onto the kept number
        /// makes no pair.
        /// </summary>
        public static List<Numeri> GetAmbetti(Numeri ambo)
        {
            List<Numeri> ambetti = new List<Numeri>();
            for (int mosso = 0; mosso <= 1; mosso++)
            {
                foreach (int passo in new int[] { -1, 1 })
                {
                    int vicino = (ambo.Elementi[mosso] + passo + Consts.MAX_NUMERI - 1) % Consts.MAX_NUMERI + 1;
                    if (vicino == ambo.Elementi[1 - mosso])
                        continue;
                    Numeri ambetto = new Numeri(ambo.Elementi);
                    ambetto.Elementi[mosso] = vicino;
                    ambetti.Add(ambetto);
                }
            }
            return ambetti;
        }
    }
}
