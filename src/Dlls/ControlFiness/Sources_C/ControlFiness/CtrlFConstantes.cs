/*
 * Supplies the error messages that LoadFinessFile throws when a line of the reference file fails
 * validation. Each property decodes its Base64 UTF-16 text through
 * StringHelpers.DecodeBase64Unicode on every read, so nothing is cached and an invalid Base64
 * literal would only fail when that property is read. C_MSG_DELIMITEUR is thrown for a line
 * lacking the field delimiter. The others are thrown, in column order, for the first empty field
 * of a line: FIN_PMSI for field 0, NO_FIN_JUR for 1, NO_FIN_ETA for 2, RAI_SOC_ET for 3, MCO, SSR,
 * HAD and PSY for 4 to 7, ID_RES for 8 and NIVEAU for 9.
 */
namespace ControlFiness
{
    public static class CtrlFConstantes
    {
        public static string C_MSG_FIN_PMSI_VIDE
        {
            get
            {
                return StringHelpers.DecodeBase64Unicode("TABlACAAYwBoAGEAbQBwACAAZgBpAG4AZQBzAHMAcABtAHMAaQAgAGUAcwB0ACAAdgBpAGQAZQA=");
            }
        }

        public static string C_MSG_NO_FIN_JUR_VIDE
        {
            get
            {
                return StringHelpers.DecodeBase64Unicode("TABlACAAYwBoAGEAbQBwACAAbgBvAEYAaQBuAGUAcwBzAEoAdQByACAAZQBzAHQAIAB2AGkAZABlAA==");
            }
        }

        public static string C_MSG_NO_FIN_ETA_VIDE
        {
            get
            {
                return StringHelpers.DecodeBase64Unicode("TABlACAAYwBoAGEAbQBwACAAbgBvAEYAaQBuAGUAcwBzAEUAdABhACAAZQBzAHQAIAB2AGkAZABlAA==");
            }
        }

        public static string C_MSG_RAI_SOC_ET_VIDE
        {
            get
            {
                return StringHelpers.DecodeBase64Unicode("TABlACAAYwBoAGEAbQBwACAAcgBhAGkAUwBvAGMARQB0ACAAZQBzAHQAIAB2AGkAZABlAA==");
            }
        }

        public static string C_MSG_MCO_VIDE
        {
            get
            {
                return StringHelpers.DecodeBase64Unicode("TABlACAAYwBoAGEAbQBwACAAbQBjAG8AIABlAHMAdAAgAHYAaQBkAGUA");
            }
        }

        public static string C_MSG_SSR_VIDE
        {
            get
            {
                return StringHelpers.DecodeBase64Unicode("TABlACAAYwBoAGEAbQBwACAAcwBzAHIAIABlAHMAdAAgAHYAaQBkAGUA");
            }
        }

        public static string C_MSG_HAD_VIDE
        {
            get
            {
                return StringHelpers.DecodeBase64Unicode("TABlACAAYwBoAGEAbQBwACAAaABhAGQAIABlAHMAdAAgAHYAaQBkAGUA");
            }
        }

        public static string C_MSG_PSY_VIDE
        {
            get
            {
                return StringHelpers.DecodeBase64Unicode("");
            }
        }

        public static string C_MSG_ID_RES_VIDE
        {
            get
            {
                return StringHelpers.DecodeBase64Unicode("TABlACAAYwBoAGEAbQBwACAAaQBkAFIAZQBzACAAZQBzAHQAIAB2AGkAZABlAA==");
            }
        }

        public static string C_MSG_NIVEAU_VIDE
        {
            get
            {
                return StringHelpers.DecodeBase64Unicode("TABlACAAYwBoAGEAbQBwACAAbgBpAHYAZQBhAHUAIABlAHMAdAAgAHYAaQBkAGUA");
            }
        }

        public static string C_MSG_DELIMITEUR
        {
            get
            {
                return StringHelpers.DecodeBase64Unicode("");
            }
        }
    }
}
