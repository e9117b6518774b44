using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Framework.Tools
{
    public static class Helpers
    {
        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Hora de Brasília (UTC-3, sem horário de verão);
        /// </summary>
        public static DateTime HorarioBrasilia()
        {
            return DateTime.UtcNow.AddHours(-3);
        }

        public static string RemoverAcentos(this string texto)
        {
            var semAcentos = texto.Normalize(NormalizationForm.FormD)
                .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark);
            return new string(semAcentos.ToArray()).Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Texto para url: minúsculas, espaços como hífen, sem pontuação;
        /// </summary>
        public static string LimparUrl(this string texto)
        {
            var url = Regex.Replace(texto.Trim().ToLowerInvariant(), @"\s+", "-");
            return Regex.Replace(url, @"[^\w-]", "").Replace("_", "");
        }
    }
}
