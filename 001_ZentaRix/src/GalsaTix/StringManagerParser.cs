/*
 * Loads localized text for the game client and answers lookups by key. Init registers loaders with
 * the config loader manager, and each loader gets raw bytes and fills one of the instance's maps.
 * ParseStaticString and LoadFuncStaticStringConf fill the static map, and LoadFuncGameLangConf
 * fills the language map that GetSheetStringVal and GetZhCNStringValue read. A separate phrase
 * parser turns a brace-delimited text document into CPhrase entries, stored per language in the
 * static _AllPhrases table, which GetCClauseStr reads for the language named in the client config.
 * Every lookup falls back to returning the key itself, so a missing entry shows its key instead of
 * failing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Common;

using T3GameClient;

namespace GalsaTix
{
    /// <summary>
    /// Used as one shared object through instance(); a second instance would get its own maps but
    /// share the static _AllPhrases table.
    /// </summary>
    class StringManagerParser
    {        
        #region static members

        private static StringManagerParser _Instance = null;
        /// <summary>
        /// This table and StringToLang are mirror images, so each LangType maps to its code and
        /// back again; the count entry is included too, so "count" is accepted as a code.
        /// </summary>
        public static Dictionary<LangType, string> LangToString = new Dictionary < LangType, string>()
            {
                { LangType.wk     , "wk"    },
                { LangType.en     , "en"    },
                { LangType.de     , "de"    },
                { LangType.fr     , "fr"    },
                { LangType.ru     , "ru"    },
                { LangType.es     , "es"    },
                { LangType.zhCN   , "zh-CN" },
                { LangType.zh     , "zh"    },
                { LangType.kr     , "kr"    },
                { LangType.count  , "count" },
            };
        /// <summary>
        /// CurrentLangType indexes this table directly, so a config language code missing here,
        /// such as "ja", throws KeyNotFoundException instead of falling back.
        /// </summary>
        public static Dictionary<string, LangType> StringToLang = new Dictionary<string, LangType>()
            {
                { "wk"     , LangType.wk },
                { "en"     , LangType.en },
                { "de"     , LangType.de },
                { "fr"     , LangType.fr },
                { "ru"     , LangType.ru },
                { "es"     , LangType.es },
                { "zh-CN"  , LangType.zhCN },
                { "zh"     , LangType.zh },
                { "kr"     , LangType.kr },
                { "count"  , LangType.count },
            };


        /// <summary>
        /// Keyed first by language, then by phrase name. Because it is static, every instance and
        /// every Clear share it; parsePhraseDoc creates a language's inner map when it adds that
        /// language's first phrase.
        /// </summary>
        public static Dictionary<LangType, Dictionary<string, CPhrase>> _AllPhrases = new Dictionary<LangType, Dictionary<string, CPhrase> >();
        /// <summary>
        /// Creates the instance lazily on the first call and returns that same object on every
        /// later call.
        /// </summary>
        public static StringManagerParser instance()
        {            
            if (_Instance == null)
            {
                _Instance = new StringManagerParser();
            }

            return _Instance;
        }

        /// <summary>
        /// The same parser under the name the callers of StringManager use.
        /// </summary>
        public static StringManagerParser Instance
        {
            get { return instance(); }
        }

        #endregion

        #region member variabless

        public static LangType CurrentLangType
        {
            get
            {
                return StringToLang[xyjClient.mADIDConfg.Lang];
            }
        }
        public static string CurrentLangStr
        {
            get
            {
                return xyjClient.mADIDConfg.Lang;
            }
        }
        
        /// <summary>
        /// Holds the list object that TipsManager stores for a section, not a copy. When Clear
        /// empties this list, it also empties that section's tips in TipsManager until they are
        /// loaded again.
        /// </summary>
        private List<string> mLoadingTipsList = null;

        public static string StringColon = ": ";

        /// <summary>
        /// Filled by the static_string, static_help_string and func_static_string loaders, and read
        /// by GetStaticStringVal.
        /// </summary>
        private Dictionary<string,string> mStaticStringMap = new Dictionary <string,string>();
        private Dictionary<string, string> mSheetStringMap = new Dictionary <string,string>();
        /// <summary>
        /// Holds entries from the game_lang and sheet_lang files; the first value seen for an id is
        /// kept.
        /// </summary>
        private Dictionary<string, string> mZhCNStringMap = new Dictionary<string, string>();

        
        #endregion

        

        #region public functions
        
        /// <summary>
        /// Clear runs first, so a repeated Init starts from empty maps. Each registration pairs a
        /// config ID and a file name with the parser that receives its bytes, and passes Clear as
        /// the second callback. static_string and static_help_string share one parser and so feed
        /// one map.
        /// </summary>
        public void Init()
        {
            Clear();            
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadLangFunction(ELangConfigID.elFuncStaticString, "func_static_string", LoadFuncStaticStringConf, Clear);
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadLangFunction(ELangConfigID.eLCStatic, "static_string", ParseStaticString, Clear);
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadLangFunction(ELangConfigID.eLCStatic_Help, "static_help_string", ParseStaticString, Clear);
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadLangFunction(ELangConfigID.eLCGameLang, "game_lang", LoadFuncGameLangConf, Clear);
            // Game and sheet language files both fill mZhCNStringMap, which GetSheetStringVal
            // reads; mSheetStringMap is not filled by any loader here.
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadLangFunction(ELangConfigID.eLCSheetLang, "sheet_lang", LoadFuncGameLangConf, Clear);
        }

        /// <summary>
        /// LoadFuncStaticStringConf and LoadFuncGameLangConf recreate their maps on their next run
        /// after Free. GetZhCNStringValue returns the key while its map is null.
        /// </summary>
        public void Free()
        {            
            Clear();

            mStaticStringMap = null;
            mLoadingTipsList = null;
            mZhCNStringMap = null;
        }
        
        /// <summary>
        /// The null checks let Clear run after Free. _AllPhrases is static, so this removes the
        /// phrases for every language and every instance.
        /// </summary>
        public void Clear()
        {
            if (mStaticStringMap != null)
            {
                mStaticStringMap.Clear();
            }

            if (mLoadingTipsList != null)
            {
                mLoadingTipsList.Clear();
            }

            if (mZhCNStringMap != null)
            {
                mZhCNStringMap.Clear();
            }           
            
            _AllPhrases.Clear();
        }

        /// <summary>
        /// Returns the key itself when it has no entry, e.g. "btn_ok" with no entry comes back as
        /// "btn_ok".
        /// </summary>
        public string GetStaticStringVal(string key)
        {
            string strData = string.Empty;
            if (mStaticStringMap.TryGetValue(key, out strData))
            {
                return strData;
            }

            return key;
        }
        /// <summary>
        /// A message string is a static string: its key's entry, or the key when missing.
        /// </summary>
        public string GetStaticMessageString(string key)
        {
            return GetStaticStringVal(key);
        }

        /// <summary>
        /// Only keys prefixed with "^" are looked up, among the language files' entries (those of
        /// sheet_lang); "^abc" looks up "abc" and returns "abc" when missing, while "abc" comes
        /// back unchanged.
        /// </summary>
        public string GetSheetStringVal(string key)
        {
            string strData = string.Empty;

            if (!key.StartsWith("^"))
            {
                return key;
            }

            key = key.Substring (1);

            if (mZhCNStringMap.TryGetValue(key, out strData))
            {
                return strData;
            }            

            return key;
        }


        /// <summary>
        /// Reads the same map as GetSheetStringVal, without the "^" prefix rule, and returns the
        /// key while the map is null after Free.
        /// </summary>
        public string GetZhCNStringValue(string key)
        {
            if (mZhCNStringMap==null)
                return key;

            string strData = string.Empty;
            if (mZhCNStringMap.TryGetValue(key, out strData))
            {
                return strData;
            }

            return key;
        }


        /// <summary>
        /// Each call asks the tips manager for a fresh list, so the section used can differ between
        /// calls. Returns null when no section matches, an empty string when the section has no
        /// tips, and otherwise one random tip.
        /// </summary>
        public string getTip()
        {
            string tip = string.Empty;

            mLoadingTipsList = T3TipsManager.TipsManager.getInstance ().getTipsList ();

            if (mLoadingTipsList == null)
            {                
                return null;
            }
            
            int tipCount = mLoadingTipsList.Count;
            if (tipCount < 1)
            {                
                return tip;
            }

            // Random.Range with int arguments excludes the upper bound, so ind stays in
            // 0..tipCount-1.
            int ind = Random.Range(0, tipCount);
            tip = mLoadingTipsList[ind];

            // Square brackets become angle brackets, so a stored "[b]Tip[/b]" is returned as
            // "<b>Tip</b>".
            tip = tip.Replace("[", "<");
            tip = tip.Replace("]", ">");


            return tip;
        }


        /// <summary>
        /// Reads the current language from config on every call. Returns the content of the
        /// phrase's first clause only, or the key when the language has no phrases, the phrase is
        /// absent or it has no clauses.
        /// </summary>
        public string GetCClauseStr(string key)
        {
            LangType langType = CurrentLangType;
            if (!_AllPhrases.ContainsKey(langType))
            {
                Debug.LogWarning("language type error!" + key);
                return key;
            }

            Dictionary<string, CPhrase> phrases = _AllPhrases[langType];
            if (phrases.ContainsKey(key))
            {
                List<CClause> clauses = phrases[key].Clauses;
                if (clauses.Count > 0)
                {
                    return clauses[0].GetContent();
                }

                return key;
            }

            return key;
        }


        /// <summary>
        /// Reads a key/value dictionary from the bytes. The first value seen for a key wins, so a
        /// key already present from an earlier file keeps its earlier value. A value that is not a
        /// string is stored as null through the as cast.
        /// </summary>
        private void ParseStaticString(byte[] bytes)
        {
            ByteReader reader = new ByteReader(bytes);
            if (reader == null)
            {
                return;
            }

            IDictionaryEnumerator stIt = reader.ReadDictionary().GetEnumerator();
            string keyStr = string.Empty;
            string valueStr = string.Empty;

            while (stIt.MoveNext())
            {
                keyStr = stIt.Key as string;
                valueStr = stIt.Value as string;
                if (mStaticStringMap.ContainsKey(keyStr))
                {
                    continue;
                }
                else
                {
                    mStaticStringMap.Add(keyStr, valueStr);
                }                
            }
        }

        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="bytes"></param>
        private void LoadFuncStaticStringConf(byte[] bytes)
        {
            if (mStaticStringMap == null)
            {
                mStaticStringMap = new Dictionary<string, string>();
            }

            string xml = System.Text.Encoding.UTF8.GetString(bytes);
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // Bytes are decoded as UTF-8, and XmlResolver is set to null so the document does not
            // resolve external DTDs or entities. Malformed XML ends the load silently and leaves
            // the map as it was.
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.LoadXml(xml);
            }
            catch
            {
                return;
            }

            // //text selects every element named text at any depth. Entries with a missing or
            // empty value attribute are skipped, and a missing id attribute reads as an
            // empty-string key.
            System.Xml.XmlNodeList xmlMenuNodeLst = xmlDoc.SelectNodes("//text");
            foreach (System.Xml.XmlNode xmlNode in xmlMenuNodeLst)
            {
                if (xmlNode.NodeType == System.Xml.XmlNodeType.Comment)
                {
                    continue;
                }

                string id = ((System.Xml.XmlElement)xmlNode).GetAttribute("id");
                string value = ((System.Xml.XmlElement)xmlNode).GetAttribute("value");
                if (string.IsNullOrEmpty(value))
                {
                    continue;
                }
                
                // This loader uses Add, so an id already in the map, from this file or from
                // static_string, throws ArgumentException and stops the rest of this file.
                mStaticStringMap.Add(id, value);                
            }

        }

        /// <summary>
        /// Reads the same XML layout as LoadFuncStaticStringConf, text elements with id and value
        /// attributes, but a repeated id keeps its first value instead of throwing.
        /// </summary>
        private void LoadFuncGameLangConf(byte[] bytes)
        {
            if (mZhCNStringMap == null)
            {
                mZhCNStringMap = new Dictionary<string, string>();
            }

            string xml = System.Text.Encoding.UTF8.GetString(bytes);
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.LoadXml(xml);
            }
            catch
            {
                return;
            }

            System.Xml.XmlNodeList xmlMenuNodeLst = xmlDoc.SelectNodes("//text");
            foreach (System.Xml.XmlNode xmlNode in xmlMenuNodeLst)
            {
                if (xmlNode.NodeType == System.Xml.XmlNodeType.Comment)
                {
                    continue;
                }

                string id = ((System.Xml.XmlElement)xmlNode).GetAttribute("id");
                string value = ((System.Xml.XmlElement)xmlNode).GetAttribute("value");
                if (string.IsNullOrEmpty(value))
                {
                    continue;
                }

                if (!mZhCNStringMap.ContainsKey(id))
                {
                    mZhCNStringMap.Add(id, value);
                }                
            }

        }




        //loadfile**********************************************************************
        public void parsePhraseDoc(
            ref StringBuilderEx doc,
            LangType langType)
        {
            // Parses a whole phrase document for one language into _AllPhrases. The document is
            // cut into blocks that each end at a '}', each block is parsed as
            // name(params){clauses}, and each parsed phrase is added under langType. A block that
            // fails to parse is dropped without affecting the others.
            CI18N.removeCComment(ref doc);

            StringBuilderEx curBlock                  = new StringBuilderEx();
            List<StringBuilderEx> blocks  = new List<StringBuilderEx>();
            int curIt                           = 0;
            int end                             = doc.Length;

            // Characters inside [ ] are copied without checking for '}', so a brace inside clause
            // text does not end the block: "a(){[x}y]}" gives one block, not two. An unclosed '['
            // takes the rest of the document and stops the scan.
            for (; curIt != end; ++curIt)
            {
                curBlock.Append(doc[curIt]);
                if (doc[curIt] == '}')
                {
                    blocks.Add(curBlock);
                    curBlock = new StringBuilderEx();
                }
                else if (doc[curIt] == '[')
                {
                    while ( ++curIt != end) 
                    {
                        curBlock.Append(doc[curIt]);
                        if (doc[curIt] == ']')
                            break;
                    }
                    if (curIt == end)
                        break;
                }
            }
            if (curIt != end)
            {
                blocks.Add(curBlock);
            }

            // phraseNames tracks only the names added during this call; a later block with the
            // same name is skipped and the first one is kept.
            HashSet<string> phraseNames = new HashSet<string>();
            while (blocks.Count != 0)
            {
                CPhrase phrase;
                phrase.Name = null;
                phrase.Clauses = new List<CClause>();
                StringBuilderEx block = blocks[0];
                if (!parseBlock(
                    ref block,
                    ref phrase))
                {
                    blocks.RemoveAt(0);
                    continue;
                }

                if (phraseNames.Contains(phrase.Name))
                {
                    blocks.RemoveAt(0);
                    continue;
                }


                Dictionary<string, CPhrase> tmpStrPhraseMap = new Dictionary<string, CPhrase>(1);
                tmpStrPhraseMap.Add(phrase.Name, phrase);

                // The first phrase for a language creates its inner map, and later phrases are
                // added to that map.
                if (!_AllPhrases.ContainsKey(langType))
                {                    
                    _AllPhrases.Add(langType, tmpStrPhraseMap);
                }
                else
                {                    
                    _AllPhrases[langType].Add(phrase.Name, phrase);
                }                

                phraseNames.Add(phrase.Name);

                blocks.RemoveAt(0);
            }
        }


        /// <summary>
        /// Expects a name, a parameter list and a clause block, in that order, e.g. greet(x){[Hi]},
        /// with one cursor advanced through all three steps. A block that is only whitespace
        /// returns true and leaves Name null.
        /// </summary>
        public bool parseBlock(
            ref StringBuilderEx block,
            ref CPhrase phrase)
        {
            int curIt = 0;
            int end = block.Length;
            
            CI18N.skipWhiteSpace(ref block, ref curIt, ref end, null, true);
            if (curIt == end)
                return true;

            
            StringBuilderEx name = new StringBuilderEx();
            if (!CI18N.parseLabel(ref block, ref curIt, ref end, ref name))
                return false;
            phrase.Name = name.ToString();

            if (!parseParamList(ref block, ref curIt, ref end))
                return false;
            
            if (!parseClauses(ref block, ref curIt, ref end, ref phrase.Clauses))
                return false;            

            return true;
        }
        
        public struct CClause
        {
            public string String;            
            /// <summary>
            /// Returns the text after the first '&amp;' that is not at index 0; a leading '&amp;'
            /// is ignored and later '&amp;' characters are kept. For "&amp;a&amp;bc", index 0 is
            /// skipped, 'a' is dropped and the '&amp;' at index 2 starts copying, giving "bc". A
            /// string with no such '&amp;' gives an empty string.
            /// </summary>
            public string GetContent()
            {
                bool contAtTheMoment = false;
                StringBuilderEx sbContent = new StringBuilderEx();
                for (int i = 0, s = String.Length; i < s; ++i)
                {
                    if (String[i] == '&' && i == 0)
                        continue;

                    if (String[i] == '&' && i != 0 && !contAtTheMoment)
                    {
                        contAtTheMoment = true;
                    }
                    else if (contAtTheMoment)
                    {                        
                        sbContent.Append(String[i]);
                    }
                }
                
                return sbContent.ToString();
            }

        };

        /// <summary>
        /// Name is the block's label. Clauses keeps clause order, and GetCClauseStr uses only the
        /// first clause.
        /// </summary>
        public struct CPhrase
        {
            public string           Name;
            public List<CClause>    Clauses;
        }

        /// <summary>
        /// Requires a '(' after optional whitespace, then a matching ')'; everything between them
        /// is skipped and not stored. Returns false when there is no '(' or when the input ends
        /// before ')'. On success the cursor sits just past ')'.
        /// </summary>
        public bool parseParamList(
            ref StringBuilderEx    sb,
            ref int             it,
            ref int             last)
        {
            CI18N.skipWhiteSpace(ref sb, ref it, ref last, null, true);
            if (it != last && sb[it] == '(')
            {
                do
                {
                    ++it;
                    CI18N.skipWhiteSpace(ref sb, ref it, ref last, null, true);
                } while (it != last && sb[it] != ')');
                if (it == last)
                    return false;
                if (sb[it] != ')')
                    return false;
                ++it;
            } else
                return false;
            return true;
        }
        
        /// <summary>
        /// Parses '{' clause* '}'. A clause may start with parenthesized groups, which are parsed
        /// and thrown away, followed by an optional label and optional [ ] content. Only the
        /// bracketed content is stored, and a clause needs either a label or brackets. "{}"
        /// succeeds with no clauses, and a failure returns false with the clauses parsed so far
        /// still in the list.
        /// </summary>
        public bool parseClauses(
            ref StringBuilderEx        sb,
            ref int                 it,
            ref int                 last,
            ref List<CClause>       clauses)
        {
            CI18N.skipWhiteSpace(ref sb, ref it, ref last, null, true);
            if (it != last && sb[it] == '{')
            {
                ++it;
                uint clauseCount = 1;
                do
                {
                    CI18N.skipWhiteSpace(ref sb, ref it, ref last, null, true);
                    StringBuilderEx clauseContent = new StringBuilderEx();
                    if (it != last && sb[it] == '}')
                        break;
                    CClause clause;
                    clause = new CClause();
                    while (it != last && sb[it] == '(')
                    {
                        StringBuilderEx tmp = new StringBuilderEx();
                        if (!CI18N.parseMarkedString(
                            '(', ')',
                            ref sb, ref it, ref last,
                            ref tmp, 0, true))
                            return false;                        
                        CI18N.skipWhiteSpace(ref sb, ref it, ref last, null, true);
                    }
                    StringBuilderEx eventName = new StringBuilderEx();
                    CI18N.skipWhiteSpace(ref sb, ref it, ref last, null, true);
                    // A label is read only when the next character is not '[', so "[Hi]" and "ev
                    // [Hi]" are both accepted.
                    if (it != last && sb[it] != '[')
                    {
                        if (!CI18N.parseLabel(ref sb, ref it, ref last, ref eventName))
                            return false;
                        CI18N.skipWhiteSpace(ref sb, ref it, ref last, null, true);
                    }
                    if (it != last && sb[it] == '[')
                    {
                        if (!CI18N.parseMarkedString(
                            '[', ']',
                            ref sb, ref it, ref last,
                            ref clauseContent, 0, true))
                            return false;
                    } else if (eventName.Length == 0)
                        return false;
                    // With only a label, clauseContent is still empty, so the clause is stored
                    // with an empty String.
                    clause.String = clauseContent.ToString();
                    clauses.Add(clause);
                    CI18N.skipWhiteSpace(ref sb, ref it, ref last, null, true);
                    ++clauseCount;
                } while (it != last && sb[it] != '}');
                // The loop stops at '}' or at the end of input. Only a closing '}' counts as
                // success, and it leaves the cursor just past that brace.
                if (it == last || sb[it] != '}')
                    return false;
                ++it;
            } else
                return false;
            return true;
        }
        #endregion
    }
    


};
