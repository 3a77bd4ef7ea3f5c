/*
 * Holds one record of the reference file, with one string per column in the file's order. The
 * constructor receives fields 0 to 9 of a parsed line from LoadFinessFile, and the properties
 * expose them for RechListFinessParCol, which matches any one column picked by a NomColonne value.
 * ExistFiness tests Finesspmsi, NoFinessEta and one of Mco, Ssr, Had or Psy. The type itself
 * checks nothing. Values are non-empty only because LoadFinessFile rejects empty fields before
 * building a record.
 */
namespace ControlFiness
{
    public class CtrlFiness
    {
        private string finessPmsi;

        private string noFinessJur;

        private string noFinessEta;

        private string raiSocEt;

        private string mco;

        private string ssr;

        private string had;

        private string psy;

        private string idRes;

        private string niveau;

        /// <summary>
        /// Setters accept any value, including null or empty, so a record changed after loading no
        /// longer meets the non-empty rule that LoadFinessFile enforced.
        /// </summary>
        public string Finesspmsi
        {
            get
            {
                return finessPmsi;
            }
            set
            {
                finessPmsi = value;
            }
        }

        public string NoFinessJur
        {
            get
            {
                return noFinessJur;
            }
            set
            {
                noFinessJur = value;
            }
        }

        public string NoFinessEta
        {
            get
            {
                return noFinessEta;
            }
            set
            {
                noFinessEta = value;
            }
        }

        public string RaiSocEt
        {
            get
            {
                return raiSocEt;
            }
            set
            {
                raiSocEt = value;
            }
        }

        public string Mco
        {
            get
            {
                return mco;
            }
            set
            {
                mco = value;
            }
        }

        public string Ssr
        {
            get
            {
                return ssr;
            }
            set
            {
                ssr = value;
            }
        }

        public string Had
        {
            get
            {
                return had;
            }
            set
            {
                had = value;
            }
        }

        public string Psy
        {
            get
            {
                return psy;
            }
            set
            {
                psy = value;
            }
        }

        public string IdRes
        {
            get
            {
                return idRes;
            }
            set
            {
                idRes = value;
            }
        }

        public string Niveau
        {
            get
            {
                return niveau;
            }
            set
            {
                niveau = value;
            }
        }

        /// <summary>
        /// Parameter order must match the file's column order: LoadFinessFile passes champs[0]
        /// through champs[9] positionally, so reordering parameters would silently store fields
        /// under the wrong properties.
        /// </summary>
        public CtrlFiness(string finessPmsi, string noFinessJur, string noFinessEta, string raiSocEt, string mco, string ssr, string had, string psy, string idRes, string niveau)
        {
            this.finessPmsi = finessPmsi;
            this.noFinessJur = noFinessJur;
            this.noFinessEta = noFinessEta;
            this.raiSocEt = raiSocEt;
            this.mco = mco;
            this.ssr = ssr;
            this.had = had;
            this.psy = psy;
            this.idRes = idRes;
            this.niveau = niveau;
        }
    }
}
