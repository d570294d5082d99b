/*
 * Adds a string check that is true only when every character is an ASCII letter, so an empty
 * string gives true.
 */
namespace Common
{
   public static class StringExtensions
    {
       public static bool IsAlphabetic(this string str)
       {
           char[] ca=str.ToCharArray();
           for (int i = 0; i < ca.Length; i++)
           {
               if (ca[i] >= 'a' && ca[i] <= 'z' || ca[i] >= 'A' && ca[i] <= 'Z')
                           continue;
               return false;
           }
           return true;
       }
    }
}
