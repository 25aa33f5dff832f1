/*
 * Recognises separator lines made of one repeated pattern and builds such lines on request.
 * Patterns are kept in a name-to-string dictionary that the constructor preloads and AddPattern
 * extends. Check tests a line against each pattern and records the outcome in three fields, which
 * the Latest properties report until the next Check call. Read them right after checking, since
 * concurrent Check calls on one instance overwrite each other's results.
 */
using System;
using System.Collections.Generic;

namespace RalveLor.Kelp.Interface
{
    /// <summary>
    /// セパレータパーサ
    /// </summary>
    public class SeparatorChecker
    {



        /// <summary>
        /// The default minimum length is 16 characters.
        /// </summary>
        public SeparatorChecker()
            : this(16)
        {
        }

        public SeparatorChecker(int minLength)
        {
            

            minimum = minLength;

            dictClassChar = new Dictionary<string, string>();

            dictClassChar.Add("single",         "-");
            dictClassChar.Add("double",         "=");
            dictClassChar.Add("aster",          "*");
            dictClassChar.Add("plus",           "+");
            dictClassChar.Add("Tilde",          "~");
            dictClassChar.Add("under",          "_");
            dictClassChar.Add("dot",            ".");
            dictClassChar.Add("slash",          "/");
            dictClassChar.Add("sharp",          "#");
            dictClassChar.Add("slashUnder",    "/_");
            dictClassChar.Add("underSlash",    "_/");
            dictClassChar.Add("wave",           "～");
            
        }

        public void AddPattern(string classname, string charactor)
        {
            // Dictionary.Add throws ArgumentException if the class name is already registered.
            dictClassChar.Add(classname, charactor);
        }



        /// <summary>
        /// セパレーターを作成する。
        /// </summary>
        public string Separator(string className)
        {
            try
            {

                // With minimum 16, Separator("double") returns sixteen '=' characters. An unknown
                // or null class name is caught and gives an empty string.
                return repeatTo(dictClassChar[className], minimum);

            }
            catch
            {
                return "";
            }
        }


        protected bool isSeparator = false;
        protected string patternCharactor = "";
        protected string identified = "";
        
        protected int minimum;
        protected Dictionary<string, string> dictClassChar;

        public bool Check(string line)
        {
            // Results from the previous call are cleared first, so a failed check reports no
            // pattern or class.
            isSeparator = false;
            patternCharactor = "";
            identified = "";

            // Lines shorter than minimum are never separators.
            if (line.Length >= minimum)
            {

                foreach (string key in dictClassChar.Keys)
                {
                    string pat = dictClassChar[key];


                    if (line.StartsWith(pat))
                    {


                        // The pattern is repeated and cut to the line's length, so a partial final
                        // repeat still matches. With "/_", a 17-character line must read "/_/_…/",
                        // ending in "/".
                        pat = repeatTo(pat, line.Length);

                        if (line == pat)
                        {
                            isSeparator = true;
                            patternCharactor = dictClassChar[key];
                            identified = key;

                            // The first matching key in the dictionary's enumeration wins.
                            break;
                        }
                    }

                }


            }
            return isSeparator;

        }



        private string repeatTo(string pattern, int length)
        {
            // An empty pattern would never lengthen the string, so it returns early.
            if (pattern == "")
            {
                return "";
            }

            string line = "";
            // Appends whole copies until the length is exceeded, then trims. For "/_" and length 5
            // the string grows to 2, 4 and 6 characters, and Substring gives "/_/_/".
            while (line.Length <= length)
            {
                line += pattern;
            }

            return line.Substring(0, length);
        }

        public bool LatestJudge
        {
            get
            {
                return isSeparator;
            }
        }
        public string LatestIdentifiedPattern
        {
            get
            {
                return patternCharactor;
            }
        }
        public string LatestIdentifiedClass
        {
            get
            {
                return identified;
            }
        }
    }
}
