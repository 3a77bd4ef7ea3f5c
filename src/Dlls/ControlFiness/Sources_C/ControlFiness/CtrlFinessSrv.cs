/*
 * Loads an encrypted, semicolon-separated reference file into memory once and answers lookups
 * against it. The constructor calls LoadFinessFile, which reads the whole file, passes it to
 * RijndaelSimple.decrypterChaine and parses the returned text line by line. Each line is checked
 * for the delimiter, split, stripped of unwanted characters by CleanFields and checked for ten
 * non-empty fields before it becomes a CtrlFiness in finessList. RechListFinessParCol and
 * ExistFiness only read finessList with LINQ filters. Every method wraps failures in a new
 * Exception whose message is an encoded prefix, the inner message and an encoded suffix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Quatevia.Cryptographie;

namespace ControlFiness
{
    public class CtrlFinessSrv
    {
        /// <summary>
        /// Filled only by LoadFinessFile during construction and never cleared or re-sorted, so it
        /// keeps file order and duplicate lines become duplicate records.
        /// </summary>
        private List<CtrlFiness> finessList = new List<CtrlFiness>();

        /// <summary>
        /// Loading is eager: a missing file, a decryption failure or any malformed line makes the
        /// constructor throw, so no instance exists with a partly loaded list.
        /// </summary>
        public CtrlFinessSrv(string nomCheminRefFiness)
        {
            checked
            {
                try
                {
                    LoadFinessFile(nomCheminRefFiness);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns a new list of every record whose chosen column equals valeur under string ==,
        /// which is ordinal and case-sensitive. For example, searching NomColonne.noFinessEta for
        /// "123" skips a record holding " 123". An empty list means no match. Null is returned only
        /// when nomColonne is an integer cast to NomColonne outside the named values, because then
        /// no case assigns the query.
        /// </summary>
        public List<CtrlFiness> RechListFinessParCol(NomColonne nomColonne, string valeur)
        {
            List<CtrlFiness> result = null;
            IEnumerable<CtrlFiness> enumerable = null;
            checked
            {
                try
                {
                    switch (nomColonne)
                    {
                        case NomColonne.finessPmsi:
                            enumerable = from t in finessList
                                         where t.Finesspmsi == valeur
                                         select t;
                            break;
                        case NomColonne.noFinessJur:
                            enumerable = from t in finessList
                                         where t.NoFinessJur == valeur
                                         select t;
                            break;
                        case NomColonne.noFinessEta:
                            enumerable = from t in finessList
                                         where t.NoFinessEta == valeur
                                         select t;
                            break;
                        case NomColonne.raiSocEt:
                            enumerable = from t in finessList
                                         where t.RaiSocEt == valeur
                                         select t;
                            break;
                        case NomColonne.mco:
                            enumerable = from t in finessList
                                         where t.Mco == valeur
                                         select t;
                            break;
                        case NomColonne.ssr:
                            enumerable = from t in finessList
                                         where t.Ssr == valeur
                                         select t;
                            break;
                        case NomColonne.had:
                            enumerable = from t in finessList
                                         where t.Had == valeur
                                         select t;
                            break;
                        case NomColonne.psy:
                            enumerable = from t in finessList
                                         where t.Psy == valeur
                                         select t;
                            break;
                        case NomColonne.idRes:
                            enumerable = from t in finessList
                                         where t.IdRes == valeur
                                         select t;
                            break;
                        case NomColonne.niveau:
                            enumerable = from t in finessList
                                         where t.Niveau == valeur
                                         select t;
                            break;
                    }

                    // enumerable stays null only for an undefined NomColonne value, which leaves
                    // result null rather than empty.
                    if (enumerable != null)
                    {
                        // ToList runs the deferred query here, inside the try, so any failure
                        // during filtering is wrapped by the catch below.
                        result = enumerable.ToList();
                    }
                }
                catch (Exception ex)
                {
                    // Only the inner message is carried over, and no InnerException is attached. A
                    // failure raised from a nested wrapped call would show both prefixes.
                    throw new Exception(StringHelpers.DecodeBase64Unicode("QwBvAG4AdAByAG8AbABGAGkAbgBlAHMAcwAgADoAIABSAGUAYwBoAEwAaQBzAHQARgBpAG4AZQBzAHMAUABhAHIAQwBvAGwAIAAtACAACgAgAA==") + ex.Message + StringHelpers.DecodeBase64Unicode("CgAgAA=="));
                }

                return result;
            }
        }

        /// <summary>
        /// Returns true when at least one record matches finessPmsi and noFinessEta exactly and
        /// also holds the decoded marker in the column chosen by champ. For example, a record with
        /// Finesspmsi "A", NoFinessEta "B", the marker in Mco and something else in Ssr gives true
        /// for (A, B, Champ.mco) but false for (A, B, Champ.ssr). An undefined Champ value leaves
        /// enumerable null and returns false.
        /// </summary>
        public bool ExistFiness(string finessPmsi, string noFinessEta, Champ champ)
        {
            bool result = false;
            checked
            {
                try
                {
                    IEnumerable<CtrlFiness> enumerable = null;
                    switch (champ)
                    {
                        case Champ.mco:
                            enumerable = from t in finessList
                                         where t.Finesspmsi == finessPmsi && t.NoFinessEta == noFinessEta && t.Mco == StringHelpers.DecodeBase64Unicode("TwA=")
                                         select t;
                            break;
                        case Champ.ssr:
                            enumerable = from t in finessList
                                         where t.Finesspmsi == finessPmsi && t.NoFinessEta == noFinessEta && t.Ssr == StringHelpers.DecodeBase64Unicode("TwA=")
                                         select t;
                            break;
                        case Champ.had:
                            enumerable = from t in finessList
                                         where t.Finesspmsi == finessPmsi && t.NoFinessEta == noFinessEta && t.Had == StringHelpers.DecodeBase64Unicode("TwA=")
                                         select t;
                            break;
                        case Champ.psy:
                            enumerable = from t in finessList
                                         where t.Finesspmsi == finessPmsi && t.NoFinessEta == noFinessEta && t.Psy == StringHelpers.DecodeBase64Unicode("TwA=")
                                         select t;
                            break;
                    }

                    // Count() walks every match, and any non-zero count gives true, so duplicate
                    // records do not change the result.
                    if (enumerable != null && enumerable.Count() != 0)
                    {
                        result = true;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(StringHelpers.DecodeBase64Unicode("QwBvAG4AdAByAG8AbABGAGkAbgBlAHMAcwAgADoAIABFAHgAaQBzAHQARgBpAG4AZQBzAHMAIAAtACAACgAgAA==") + ex.Message + StringHelpers.DecodeBase64Unicode("CgAgAA=="));
                }

                return result;
            }
        }

        /// <summary>
        /// Removes every double quote, every tab and every occurrence of the character found
        /// through the decoded search string from each field, writing the cleaned strings back into
        /// the caller's array. LoadFinessFile then validates and stores those cleaned values.
        /// Afterwards it rebuilds ligne by appending each field followed by the decoded separator
        /// and dropping the final character. champs from Split always has at least one element, so
        /// ligne is non-null when Remove runs.
        /// </summary>
        private void CleanFields(ref string[] champs, ref string ligne)
        {
            checked
            {
                try
                {
                    for (int i = 0; i < champs.Length; i++)
                    {
                        int position;
                        // Each do/while repeats IndexOf until it returns -1, removing one
                        // character per pass. Quadratic cost is possible on fields containing many
                        // such characters.
                        do
                        {
                            position = champs[i].IndexOf('"');
                            if (position >= 0)
                            {
                                champs[i] = champs[i].Remove(position, 1);
                            }
                        }
                        while (position >= 0);
                        do
                        {
                            position = champs[i].IndexOf('\t');
                            if (position >= 0)
                            {
                                champs[i] = champs[i].Remove(position, 1);
                            }
                        }
                        while (position >= 0);
                        do
                        {
                            position = champs[i].IndexOf(StringHelpers.DecodeBase64Unicode("XAA="));
                            if (position >= 0)
                            {
                                champs[i] = champs[i].Remove(position, 1);
                            }
                        }
                        while (position >= 0);
                    }

                    // Resetting to null before concatenating works because null + string yields
                    // the string in C#.
                    ligne = null;
                    foreach (string champ in champs)
                    {
                        ligne = ligne + champ + StringHelpers.DecodeBase64Unicode("OwA=");
                    }

                    ligne = ligne.Remove(ligne.Length - 1, 1);
                }
                catch (Exception ex)
                {
                    throw new Exception(StringHelpers.DecodeBase64Unicode("QwBvAG4AdAByAG8AbABGAGkAbgBlAHMAcwAgADoAIABUAHIAYQBuAHMAZgBvAHIAbQBhAHQAaQBvAG4AUABhAHIAYQBtAGUAdAByAGUAIAAtACAACgAgAA==") + ex.Message + StringHelpers.DecodeBase64Unicode("CgAgAA=="));
                }
            }
        }

        /// <summary>
        /// Treats only null and "" as empty: a field of spaces such as " " passes, so
        /// LoadFinessFile accepts whitespace-only columns.
        /// </summary>
        private bool IsNotEmpty(string valeur)
        {
            bool result = true;
            checked
            {
                try
                {
                    if (string.IsNullOrEmpty(valeur))
                    {
                        result = false;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(StringHelpers.DecodeBase64Unicode("QwBvAG4AdAByAG8AbABGAGkAbgBlAHMAcwAgADoAIABjAG8AbgB0AHIAbwBsAEMAaABhAG0AcABOAG8AbgBOAHUAbABsACAALQAgAAoAIAA=") + ex.Message + StringHelpers.DecodeBase64Unicode("CgAgAA=="));
                }

                return result;
            }
        }

        /// <summary>
        /// Returns false when the decoded delimiter text is absent from ligne. A null ligne would
        /// raise a NullReferenceException, wrapped by the catch, but ReadLine in LoadFinessFile
        /// never passes null inside its loop.
        /// </summary>
        private bool ContainsDelimiter(string ligne)
        {
            bool result = true;
            checked
            {
                try
                {
                    if (ligne.IndexOf(StringHelpers.DecodeBase64Unicode("OwA=")) < 0)
                    {
                        result = false;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(StringHelpers.DecodeBase64Unicode("QwBvAG4AdAByAG8AbABGAGkAbgBlAHMAcwAgADoAIABjAG8AbgB0AHIAbwBsAGUAZABlAGwAaQBtAGkAdABlAHUAcgAgAC0AIAAKACAA") + ex.Message + StringHelpers.DecodeBase64Unicode("CgAgAA=="));
                }

                return result;
            }
        }

        /// <summary>
        /// Reads the file with the platform default encoding, decrypts it and parses each line into
        /// a CtrlFiness appended to finessList. The first bad line throws and aborts the whole
        /// load, including an empty line, which lacks the delimiter. Records added before that line
        /// stay in the list, but the constructor rethrows, so the instance is never returned.
        /// </summary>
        private void LoadFinessFile(string nomCheminRefFiness)
        {
            StreamReader streamReader = null;
            StringReader stringReader = null;
            checked
            {
                try
                {
                    string ligne = string.Empty;
                    CtrlFiness item = null;
                    RijndaelSimple rijndaelSimple = new RijndaelSimple();
                    streamReader = new StreamReader(nomCheminRefFiness, Encoding.Default);
                    string conteneur = streamReader.ReadToEnd();
                    // Closing here releases the file before decryption. The second Close in
                    // finally is harmless, because closing an already closed reader does nothing.
                    streamReader.Close();
                    string contenuDecrypte = rijndaelSimple.decrypterChaine("DECRYPTION_KEY_PLACEHOLDER", conteneur);
                    stringReader = new StringReader(contenuDecrypte);
                    // Every line, including a trailing blank line if the decrypted text has one,
                    // must pass the checks below.
                    while ((ligne = stringReader.ReadLine()) != null)
                    {
                        if (!ContainsDelimiter(ligne))
                        {
                            throw new Exception(CtrlFConstantes.C_MSG_DELIMITEUR);
                        }

                        // Fields beyond index 9 are ignored. A line with fewer than ten fields,
                        // such as "a;b;c", throws an IndexOutOfRangeException at champs[3], which
                        // is wrapped as a load failure rather than reported with a field message.
                        string[] champs = ligne.Split(new char[] { ';' });
                        CleanFields(ref champs, ref ligne);
                        // The checks run in column order, so the message names only the first
                        // empty field. For example, fields 2 and 5 both empty report only the
                        // NO_FIN_ETA message.
                        if (!IsNotEmpty(champs[0]))
                        {
                            throw new Exception(CtrlFConstantes.C_MSG_FIN_PMSI_VIDE);
                        }

                        if (!IsNotEmpty(champs[1]))
                        {
                            throw new Exception(CtrlFConstantes.C_MSG_NO_FIN_JUR_VIDE);
                        }

                        if (!IsNotEmpty(champs[2]))
                        {
                            throw new Exception(CtrlFConstantes.C_MSG_NO_FIN_ETA_VIDE);
                        }

                        if (!IsNotEmpty(champs[3]))
                        {
                            throw new Exception(CtrlFConstantes.C_MSG_RAI_SOC_ET_VIDE);
                        }

                        if (!IsNotEmpty(champs[4]))
                        {
                            throw new Exception(CtrlFConstantes.C_MSG_MCO_VIDE);
                        }

                        if (!IsNotEmpty(champs[5]))
                        {
                            throw new Exception(CtrlFConstantes.C_MSG_SSR_VIDE);
                        }

                        if (!IsNotEmpty(champs[6]))
                        {
                            throw new Exception(CtrlFConstantes.C_MSG_HAD_VIDE);
                        }

                        if (!IsNotEmpty(champs[7]))
                        {
                            throw new Exception(CtrlFConstantes.C_MSG_PSY_VIDE);
                        }

                        if (!IsNotEmpty(champs[8]))
                        {
                            throw new Exception(CtrlFConstantes.C_MSG_ID_RES_VIDE);
                        }

                        if (!IsNotEmpty(champs[9]))
                        {
                            throw new Exception(CtrlFConstantes.C_MSG_NIVEAU_VIDE);
                        }

                        item = new CtrlFiness(champs[0], champs[1], champs[2], champs[3], champs[4], champs[5], champs[6], champs[7], champs[8], champs[9]);
                        finessList.Add(item);
                    }
                }
                catch (Exception ex)
                {
                    // Wrapping here stacks onto messages already wrapped by CleanFields or
                    // ContainsDelimiter, and the constructor rethrows this exception unchanged.
                    throw new Exception(StringHelpers.DecodeBase64Unicode("QwBvAG4AdAByAG8AbABGAGkAbgBlAHMAcwAgADoAIABsAGUAYwB0AHUAcgBlAEYAaQBjAGgAaQBlAHIARgBpAG4AZQBzAHMAIAAtACAACgAgAA==") + ex.Message + StringHelpers.DecodeBase64Unicode("CgAgAA=="));
                }
                finally
                {
                    // Both readers stay null if construction failed, hence the checks before
                    // Close.
                    if (streamReader != null)
                    {
                        streamReader.Close();
                    }

                    if (stringReader != null)
                    {
                        stringReader.Close();
                    }
                }
            }
        }
    }
}
