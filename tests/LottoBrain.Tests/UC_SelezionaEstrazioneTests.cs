/*
 * Checks how UC_SelezionaEstrazione maps dates to draw indices once Startup has loaded a
 * three-draw archive.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LottoLibraryUI.UserControls;
using Xunit;
using static LottoBrain.Tests.ArchivioDiProva;

namespace LottoBrain.Tests
{
    public class UC_SelezionaEstrazioneTests
    {
        [Fact]
        public void UnaDataFraDueEstrazioniSelezionaLaSuccessiva()
        {
            using (UC_SelezionaEstrazione selettore = new UC_SelezionaEstrazione())
            {
                // Index 0 and the minimum date are set first, so the index 2 seen afterwards, the
                // last draw, comes from Startup.
                selettore.IdxEstrazione = 0;
                selettore.Value = new DateTime(0);
                selettore.Startup(Carica(
                    Riga("2026/01/30", "BA", 1, 2, 3, 4, 5),
                    Riga("2026/02/03", "BA", 6, 7, 8, 9, 10),
                    Riga("2026/02/05", "BA", 11, 12, 13, 14, 15)), 3);

                Assert.Equal(2, selettore.IdxEstrazione);

                // 1 February falls between the draws of 30 January and 3 February. The control
                // picks the later one, index 1, and moves its date to match.
                selettore.Controls.OfType<DateTimePicker>().Single().Value = new DateTime(2026, 2, 1);

                Assert.Equal(1, selettore.IdxEstrazione);
                Assert.Equal(new DateTime(2026, 2, 3), selettore.Value);
            }
        }
    }
}
