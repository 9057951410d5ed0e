/*
 * Adds a string extension that rejects null or empty input, then matches the whole value against a
 * fixed ten-character uppercase pattern.
 */
using System.Text.RegularExpressions;

namespace Admin_pedidos.Core
{
    public static class StringExtensions
    {
        public static bool IsValidCompanyKey(this string str)
        {
            if (string.IsNullOrEmpty(str))
                return false;

            // Expresión regular para validar 10 caracteres alfanuméricos en mayúsculas
            string pattern = @"^[A-Z0-9]{10}$";
            return Regex.IsMatch(str, pattern);
        }
    }
}
