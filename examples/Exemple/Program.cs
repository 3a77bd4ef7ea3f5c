using System;
using System.IO;
using ControlFiness;
using Quatevia.Cryptographie;

namespace Exemple
{
    // Usage: Exemple <plain reference file> <column> <value>
    // Writes the encrypted copy of the plain file, loads it and prints the establishments
    // whose column equals the value, with their activities.
    public static class Program
    {
        public static int Main(string[] args)
        {
            // GetTempFileName already creates an empty file, so the finally block deletes it on
            // every path, including when an argument is missing.
            string chemin = Path.GetTempFileName();
            try
            {
                string clair = File.ReadAllText(args[0]);
                // The service loads an encrypted file, so the plain file is encrypted here with
                // the same key string first.
                File.WriteAllText(chemin, new RijndaelSimple().crypterChaine("DECRYPTION_KEY_PLACEHOLDER", clair));
                CtrlFinessSrv srv = new CtrlFinessSrv(chemin);
                NomColonne colonne = Enum.Parse<NomColonne>(args[1]);
                foreach (CtrlFiness finess in srv.RechListFinessParCol(colonne, args[2]))
                {
                    Console.WriteLine(finess.Finesspmsi + ";" + finess.NoFinessJur + ";" + finess.NoFinessEta + ";" + finess.RaiSocEt);
                    foreach (Champ champ in Enum.GetValues<Champ>())
                    {
                        Console.WriteLine("  " + champ + " : " + srv.ExistFiness(finess.Finesspmsi, finess.NoFinessEta, champ));
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing argument or a column name Enum.Parse rejects,
                // prints only its message and exits with 1.
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
            finally
            {
                File.Delete(chemin);
            }
        }
    }
}
