#region Helpers
using System;
using System.Collections.Generic;
#endregion
namespace BrinoLio
{
    /// <summary>
    /// A combination of numbers. Elementi keeps the drawn order, so list position + 1 is the drawn
    /// position.
    /// </summary>
    public class Numeri
    {
        private List<int> _elementi;

        #region Properties
        public List<int> Elementi
        {
            get { return _elementi; }
        }
        /// <summary>
        /// The numbers in ascending order, two digits each and each followed by ';', e.g. "05;23;",
        /// so one set gives one key whatever its order.
        /// </summary>
        public string Key
        {
            get
            {
                List<int> ordinati = new List<int>(_elementi);
                ordinati.Sort();
                string s = "";
                foreach (int n in ordinati)
                    s = s + n.ToString("00") + ";";
                return s;
            }
        }
        #endregion

        #region New
        public Numeri()
        {
            _elementi = new List<int>();
        }
        public Numeri(List<int> elementi)
            : this()
        {
            _elementi.AddRange(elementi);
        }
        /// <summary>
        /// Reads a Key back into its numbers.
        /// </summary>
        public Numeri(string key)
            : this()
        {
            foreach (string n in key.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                _elementi.Add(Convert.ToInt32(n));
        }
        #endregion

        public bool Contains(int numero)
        {
            return _elementi.Contains(numero);
        }

        /// <summary>
        /// Drawn position of the number, 1 to 5; 0 when it is not here.
        /// </summary>
        public int GetPosizione(int numero)
        {
            return _elementi.IndexOf(numero) + 1;
        }

        /// <summary>
        /// Length of the longest run of consecutive numbers (n, n+1, ...): {3,4,5,20,60} gives 3.
        /// </summary>
        public int GetCtaMax()
        {
            int ctaMax = 0;
            foreach (int n in _elementi)
            {
                int cta = 1;
                while (_elementi.Contains(n + cta))
                    cta++;
                if (cta > ctaMax)
                    ctaMax = cta;
            }
            return ctaMax;
        }

        public int GetQtaPari()
        {
            return _elementi.FindAll(n => n % 2 == 0).Count;
        }

        public int GetQtaDispari()
        {
            return _elementi.Count - GetQtaPari();
        }
    }
}
