/*
 * Tests load a reference file the way the service expects it: plain semicolon-separated lines are
 * encrypted with RijndaelSimple into a temporary file, the service is built from its path, and the
 * file is deleted before any query. Column searches and activity checks then run against what the
 * constructor read.
 */
using System;
using System.IO;
using System.Linq;
using ControlFiness;
using Quatevia.Cryptographie;
using Xunit;

namespace ControlFiness.Tests
{
    public class CtrlFinessSrvTests
    {
        /// <summary>
        /// Three establishments; the first row quotes its first and fourth fields, and the search
        /// test expects those values to match unquoted.
        /// </summary>
        private const string Lignes =
            "\"750000001\";750000100;750000011;\"HOPITAL SAINT LOUIS\";O;N;N;O;R01;1\n" +
            "750000001;750000100;750000012;CLINIQUE DES LILAS;O;O;N;N;R01;2\n" +
            "920000002;920000200;920000021;CENTRE DU PARC;N;O;O;N;R02;1\n";

        private static CtrlFinessSrv Charger(string clair)
        {
            string chemin = Path.GetTempFileName();
            try
            {
                File.WriteAllText(chemin, new RijndaelSimple().crypterChaine("DECRYPTION_KEY_PLACEHOLDER", clair));
                return new CtrlFinessSrv(chemin);
            }
            finally
            {
                // Queries run after this deletion, so the service must keep its own copy of the
                // rows.
                File.Delete(chemin);
            }
        }

        [Fact]
        public void ChargeEtRechercheParColonne()
        {
            CtrlFinessSrv srv = Charger(Lignes);

            // Two rows share this legal-entity number, and the expected order is their order in
            // the file.
            Assert.Equal(new[] { "750000011", "750000012" }, srv.RechListFinessParCol(NomColonne.noFinessJur, "750000100").Select(f => f.NoFinessEta));
            CtrlFiness trouve = Assert.Single(srv.RechListFinessParCol(NomColonne.raiSocEt, "HOPITAL SAINT LOUIS"));
            Assert.Equal("750000001", trouve.Finesspmsi);
            Assert.Empty(srv.RechListFinessParCol(NomColonne.idRes, "R99"));
        }

        [Fact]
        public void ExistFinessSelonLeChamp()
        {
            CtrlFinessSrv srv = Charger(Lignes);

            Assert.True(srv.ExistFiness("750000001", "750000011", Champ.psy));
            Assert.False(srv.ExistFiness("750000001", "750000011", Champ.ssr));
            // An unknown establishment number yields false rather than an exception.
            Assert.False(srv.ExistFiness("750000001", "999999999", Champ.mco));
        }

        [Fact]
        public void LigneAvecChampVideRefusee()
        {
            // Fifth field empty; Assert.Throws requires exactly the base Exception type, not a
            // subclass.
            Exception ex = Assert.Throws<Exception>(() => Charger("750000001;750000100;750000011;HOPITAL;;N;N;O;R01;1\n"));

            Assert.Contains(CtrlFConstantes.C_MSG_MCO_VIDE, ex.Message);
        }
    }
}
