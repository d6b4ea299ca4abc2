/*
 * Validates and converts strings for dates, names, ages and file names, reading the calling
 * thread's CurrentCulture on each call so results follow the culture Program sets at startup. The
 * helpers that parse dates throw FormatException on bad input, while validaData and IsNumeric only
 * report success, so callers can check with those first. calculaIdade feeds exibeIdade, which
 * turns its year and month counts into localized text.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Text.RegularExpressions;

namespace DICOMPrintStudio.Data
{
    /// <summary>
    /// Garante sanidade dos dados que chegam por parâmetro e retornam validados e no tipo correto. Utiliza o CurrentCulture do Thread corrente para definir locale.
    /// </summary>
    static class DataFormat
    {
        public static Boolean validaCodigo(string codigo)
        {
            // True only when the text has a non-space character; a null argument throws
            // NullReferenceException from Trim.
            if (!codigo.Trim().Equals(String.Empty))
            {
                return true;
            }
            return false;
        }

        public static Boolean validaData(string strData)
        {
            DateTime dt;
            CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;

            System.Globalization.DateTimeStyles styles = new System.Globalization.DateTimeStyles();            
            // The parsed value is discarded; only whether the text parses in the current culture
            // is returned.
            return DateTime.TryParse(strData, cultureInfo, styles, out dt);                       
        }

        public static string formataData(string data)
        {           
            CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Throws FormatException on text the current culture can't parse; the result uses the
            // culture's short date pattern.
            return DateTime.Parse(data, cultureInfo).ToShortDateString().ToString(cultureInfo);
        }

        public static string FormatarDataInvariante(string data)
        {
            // Input must be exactly eight digits in year, month, day order, or FormatException is
            // thrown; the date comes back in the current culture's short pattern.
            DateTime dataFormatada = DateTime.ParseExact(data, "yyyyMMdd", CultureInfo.InvariantCulture);
            return dataFormatada.ToShortDateString().ToString(System.Threading.Thread.CurrentThread.CurrentCulture);
        }

        public static string formataDataArquivos(string data)
        {
            CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Separators become hyphens so the date can sit in a file name; a culture whose
            // separator is not '/' keeps its own.
            return DateTime.Parse(data, cultureInfo).ToShortDateString().ToString(cultureInfo).Replace('/', '-');
        }

        public static DateTime deStringParaData(string data_str)
        {
            CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The '/' in the format stands for the culture's date separator, so a culture using
            // '.' expects day.month.year here; day and month need two digits.
            DateTime data = DateTime.ParseExact(data_str, "dd/MM/yyyy",cultureInfo);            
            return data;
        }

        public static string formataDataDB(DateTime data)
        {
            // Fixed year-month-day text, whatever the culture's order, for storing in the
            // database.
            return data.ToString("yyyy-MM-dd");
        }

        public static Boolean validaNome(string nome)
        {
            // Same rule as validaCodigo: non-blank text passes, null throws.
            if (!nome.Trim().Equals(String.Empty))
            {
                return true;
            }
            return false;
        }

        public static String formataNome(string nome)
        {
            TextInfo info = CultureInfo.CurrentCulture.TextInfo;
                      
            // Lowercasing first lets ToTitleCase capitalize words typed all in capitals, since it
            // leaves all-uppercase words unchanged.
            char[] letras = info.ToTitleCase(nome.Trim().ToLower()).ToCharArray();
            // Stops one short of the end because it writes to the letter after each apostrophe or
            // hyphen, forcing that letter uppercase whatever ToTitleCase made of it.
            for (int a = 0; a + 1 < letras.Length; a++)
            {
                if (a < letras.Length && (letras[a].Equals('\'') || letras[a].Equals('-')))
                {

                    letras[a + 1] = Char.ToUpper(letras[a + 1]);
                }
            }
            return new String(letras).Trim();               
        }
        
        public static void calculaIdade(DateTime dataDeNascimento, out int anos, out int meses, out int dias) {
            // Uses the local clock; each field is subtracted on its own and negatives are then
            // borrowed from the next larger unit.
            DateTime now = DateTime.Now;

            dias = now.Day - dataDeNascimento.Day;
            meses = now.Month - dataDeNascimento.Month;
            anos = now.Year - dataDeNascimento.Year;

            // Example: born on day 25 of month 8, today day 10 of month 3 gives dias -15; adding
            // the current month's length (31 for a 31-day month) gives 16, and meses becomes 3 - 8
            // - 1 = -6.
            if (dias < 0) {
                dias = dias + DateTime.DaysInMonth(now.Year, now.Month);
                meses = meses - 1;
            }

            // Continuing: meses -6 becomes 6 and anos drops by one. A birth date after today
            // leaves anos negative.
            if (meses < 0) {
                meses = meses + 12;
                anos = anos - 1;
            }            
        }

        public static string exibeIdade(string dataDeNascimento)
        {
            CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            int years = 0;
            int months = 0;
            int days = 0;
            String strYears = "";
            String strMonths = "";

            // Only "pt-BR" and the English cultures ("en", "en-US", ...) are matched. Any other
            // culture gets the Spanish words.
            if (cultureInfo.Name == "pt-BR")
            {
                strYears = "anos";
                strMonths = "meses";
            }
            else if (cultureInfo.TwoLetterISOLanguageName == "en")
            {
                strYears = "years";
                strMonths = "months";
            }
            else
            {
                strYears = "años";
                strMonths = "meses";
            }
            
            

            // Days from calculaIdade are ignored; the text shows years and, only when above zero,
            // months. Parsing uses the current culture and throws on bad input.
            DataFormat.calculaIdade(DateTime.Parse(dataDeNascimento, cultureInfo), out years, out months, out days);
            
            
            if (cultureInfo.Name == "pt-BR")
            {
                // Singular words are used only for exactly 1, so 0 takes the plural; in English, 1
                // year and 0 months gives "1 year", 2 and 1 gives "2 years and 1 month".
                if(years == 1)
                 strYears = "ano";
                if(months ==1)
                 strMonths = "mês";

                if (months > 0)
                    return years + " " + strYears + " e " + months + " " + strMonths; 
                return years + " " + strYears;
            }
            else if (cultureInfo.TwoLetterISOLanguageName == "en")
            {
                if (years == 1)
                    strYears = "year";
                if (months == 1)
                    strMonths = "month";

                if (months > 0)
                    return years + " " + strYears + " and " + months + " " + strMonths;
                return years + " " + strYears;
            }
            else
            {
                if (years == 1)
                    strYears = "año";
                if (months == 1)
                    strMonths = "mes";

                if (months > 0)
                    return years + " " + strYears + " y " + months + " " + strMonths;
                return years + " " + strYears;
            }
        }

        public static String FormataNomeDeArquivo(string name)
        {
            // Regex.Escape keeps the invalid characters literal inside the character class built
            // from them.
            string illegal = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            // The first alternative matches trailing dots together with any invalid characters
            // before them, the second each run of invalid characters; every match becomes one
            // underscore, so "a<>b." becomes "a_b_".
            string pattern = string.Format(@"([{0}]*\.+$)|([{0}]+)", illegal);
            return Regex.Replace(name, pattern, "_");
        }

        public static Boolean IsNumeric(string stringToTest)
        {
            int result;
            // Only whole numbers in Int32 range pass; "12.5", overflowing values and null give
            // false, while a sign and surrounding spaces are accepted.
            return int.TryParse(stringToTest, out result);
        }
    }
}
