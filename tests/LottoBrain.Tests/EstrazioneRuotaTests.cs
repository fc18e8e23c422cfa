/*
 * Checks position-aware membership and the summing of two wheel draws on EstrazioneRuota, using
 * draws that the Bari helper builds from numbers given in position order.
 */
using System.Collections.Generic;
using BrinoLio;
using Xunit;

namespace LottoBrain.Tests
{
    public class EstrazioneRuotaTests
    {
        private static EstrazioneRuota Bari(params int[] numeri)
        {
            EstrazioneRuota estrazione = new EstrazioneRuota("BA");
            estrazione.Numeri.Elementi.AddRange(numeri);
            return estrazione;
        }

        [Fact]
        public void ContainsAll_GuardaSoloLePosizioniIndicate()
        {
            EstrazioneRuota estrazione = Bari(10, 20, 30, 40, 50);
            Numeri ventiQuaranta = new Numeri(new List<int> { 40, 20 });

            // Positions are one-based, so 20 is at 2 and 40 at 4. A null list accepts any
            // position.
            Assert.True(estrazione.ContainsAll(ventiQuaranta, new List<int> { 2, 4 }));
            Assert.False(estrazione.ContainsAll(ventiQuaranta, new List<int> { 1, 2 }));
            Assert.True(estrazione.ContainsAll(ventiQuaranta, null));
            Assert.False(estrazione.ContainsAll(new Numeri(new List<int> { 40, 21 }), null));
            List<int> posizioni;
            Assert.True(estrazione.ContainsAllGetPosizioni(ventiQuaranta, out posizioni));
            // Positions come back in the order of the searched numbers, 40 then 20.
            Assert.Equal(new[] { 4, 2 }, posizioni);
        }

        [Fact]
        public void SommaRuota_SommeFuoriNovantaSenzaDoppioni()
        {
            // Every number of one draw is added to every number of the other, with 90 subtracted
            // above 90 and repeats dropped in first-seen order. So 45+45 = 90 stays 90, 45+60 =
            // 105 gives 15, 50+60 = 110 gives 20, and 40+50 = 90 is dropped as a repeat.
            Numeri somma = Bari(45, 50, 40).SommaRuota(Bari(45, 60, 50));

            Assert.Equal(new[] { 90, 15, 5, 20, 10, 85 }, somma.Elementi);
        }
    }
}
