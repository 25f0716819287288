// Stand-in for the obfuscator's string tables and its start-up call, which the shipped add-in
// carries in a protected assembly that is not part of this source. The real texts are hidden on
// purpose: nothing here decodes them. Each id comes back as its decimal text, which is
// deterministic, distinct per id, never empty, and parses as a number where the code parses it.
using System.Globalization;

namespace RdFGSjcXRCVatWH9gn
{
    public static class bVFk2FjT4ZVqSwlRaQ
    {
        public static string FH4urITJs2(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}

namespace awt2A9usRyPP2487JD
{
    public static class TKLnU7tJcHNePJUChm
    {
        /// <summary>The obfuscator's initialiser: nothing to set up in this stand-in.</summary>
        public static void UBA56p3zX88os()
        {
        }
    }
}

namespace WelviVio.Revit
{
    public static class StringEncryptor
    {
        public static string Decrypt(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
