/*
 * Groups a language id with a data string in one object.
 */
using UnityEngine;

namespace Localization
{
    internal class LoadDataThreadWorkParameter
    {
        public int LanguageId;
        public string Data;
    }
}
