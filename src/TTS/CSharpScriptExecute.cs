/*
 * Turns speech templates into final text in two ways. The first is a brace-template formatter that
 * fills {data.Key} placeholders and simple ternaries from JSON data. The second is a runtime C#
 * compiler that wraps a code snippet in a generated class and invokes it. For templates,
 * FormatMyScript calls ParseCondition to split the text into top-level brace groups, with nested
 * groups as children, and deserializes the JSON once; each ConditionInfo then resolves its
 * children first and its own ternary last, through GetKeyValue lookups. For scripts, Initialize
 * must run first to build the shared code provider and compiler parameters; SpeakContentConvert
 * caches its compiled method under a lock until Clear resets it, while ExecuteFormatString
 * compiles anew on every call.
 */
using Microsoft.CSharp;
using Newtonsoft.Json;
using ObdeNix.TTS.Interface.Base;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;
using System.Text;

namespace ObdeNix.TTS.Interface.TTS
{
    public static class CSharpScriptExecute
    {
        /// <summary>
        /// Using directives prepended to every generated source, so script bodies can use these
        /// namespaces without declaring them; the assemblies are added to the reference list in
        /// Initialize.
        /// </summary>
        const string _converterFunctionHeader = @"
                using System;
                using System.Text;
                using System.Linq;
                using System.Threading;
                using System.Threading.Tasks;
                using System.Collections.Generic;
                using System.Collections.ObjectModel;
                using Newtonsoft.Json;
                using System.Dynamic;
                using System.Drawing;
        ";

        /// <summary>
        /// Built once by Initialize and shared by both compile paths; they stay null until
        /// Initialize runs, so compiling before that fails.
        /// </summary>
        static CompilerParameters _compilerParameters = null;
        static CSharpCodeProvider _codeProvider = null;
        /// <summary>
        /// Compiled Execute method and its instance for SpeakContentConvert; once set, they are
        /// reused for every later call whatever script text is passed, until Clear sets them back
        /// to null.
        /// </summary>
        static MethodInfo _executeMethod = null;
        static object _executeObject = null;
        /// <summary>
        /// Guards only the two cached fields above; ExecuteFormatString does not take it.
        /// </summary>
        static object _lockCS = new object();

        public static bool Initialize()
        {
            try
            {
                _codeProvider = new CSharpCodeProvider(new Dictionary<string, string>() { { "CompilerVersion", "v4.0" } });
                _compilerParameters = new CompilerParameters();
                _compilerParameters.ReferencedAssemblies.Add("System.dll");
                _compilerParameters.ReferencedAssemblies.Add("Microsoft.CSharp.dll");
                _compilerParameters.ReferencedAssemblies.Add("System.Core.dll");
                _compilerParameters.ReferencedAssemblies.Add("System.Drawing.dll");
                _compilerParameters.ReferencedAssemblies.Add("System.Linq.dll");
                _compilerParameters.ReferencedAssemblies.Add("System.Threading.dll");
                _compilerParameters.ReferencedAssemblies.Add("Newtonsoft.Json.dll");
                // /t:library because the generated source has a class but no entry point;
                // GenerateInMemory makes CompiledAssembly usable directly in this process.
                _compilerParameters.CompilerOptions = "/t:library";
                _compilerParameters.GenerateInMemory = true;
                return true;
            }
            catch (Exception ex)
            {
                // Prefers the inner exception's message for the warning, while the full exception
                // goes to the log; returning false tells the caller the engine is not usable.
                string msg = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                Global.SendWarningToDiscord($"Khởi tạo CSharpScript engine thất bại: {msg}");
                Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Clear all
        /// </summary>
        public static void Clear()
        {
            // Takes the same lock as SpeakContentConvert so a reset cannot interleave with a
            // compile in progress; the next call then recompiles from its own script text.
            lock (_lockCS)
            {
                _executeMethod = null;
                _executeObject = null;
            }
        }

        /// <summary>
        /// Đọc cấu trúc sau
        /// {data.CreateDate} {data.TimeInOut === 'In' ? 'vào' : 'ra'} nhà hàng {data.GateName === "In" ? "Cổng A" : "Cổng B"} {data.WardName ? data.WardName : ""}
        /// </summary>
        /// <param name="chars">content as char array</param>
        /// <param name="content">template text</param>
        /// <param name="startIndex">first index to scan</param>
        /// <param name="endIndex">index to stop scanning at</param>
        /// <param name="parent">list receiving the conditions found</param>
        static void ParseCondition(char[] chars, string content, int startIndex, int endIndex, List<ConditionInfo> parent)
        {
            // bracketCount tracks nesting depth; innerCondition records whether a '{' appeared
            // inside the current top-level group, so only such groups are scanned again for
            // children.
            bool isInCondition = false;
            bool innerCondition = false;
            int bracketCount = 0;
            int bracketStart = -1;

            for (int i = startIndex; i < endIndex; i++)
            {
                // Only groups that close at depth zero are recorded, so a '}' with no open group
                // is ignored and an unclosed '{' never yields a condition. Example: "{a ? {b} :
                // c}" yields one entry with Condition "a ? {b} : c" and one child whose Condition
                // is "b".
                if (chars[i] == '{')
                {
                    bracketCount++;
                    if (isInCondition)
                    {
                        innerCondition = true;
                    }
                    else
                    {
                        isInCondition = true;
                        bracketStart = i;
                    }
                }
                else if (chars[i] == '}' && isInCondition)
                {
                    bracketCount--;
                    if (bracketCount == 0)
                    {
                        //Found condition
                        ConditionInfo conditionInfo = new ConditionInfo();
                        conditionInfo.Condition = content.Substring(bracketStart + 1, i - bracketStart - 1);
                        conditionInfo.OriginText = "{" + conditionInfo.Condition + "}";
                        if (innerCondition)
                        {
                            conditionInfo.ConditionList = new List<ConditionInfo>();
                            // Recurses over the group's interior, bracketStart + 1 up to i
                            // exclusive, so the outer braces are not seen again and only the next
                            // level of groups becomes children.
                            ParseCondition(chars, content, bracketStart + 1, i, conditionInfo.ConditionList);
                        }
                        parent.Add(conditionInfo);
                        isInCondition = false;
                        innerCondition = false;
                    }
                }
            }
        }

        /// <summary>
        /// Format speakContent by data
        /// </summary>
        /// <param name="speakContent">template text</param>
        /// <param name="data">json data</param>
        /// <returns></returns>
        public static string FormatMyScript(string speakContent, string data)
        {
            Logger.Info("FormatMyScript: " + data);
            List<ConditionInfo> conditionList = new List<ConditionInfo>();
            char[] chars = speakContent.ToCharArray();
            ParseCondition(chars, speakContent, 0, chars.Length, conditionList);
            // Without any brace group the text is returned as is, without parsing the JSON and
            // without the final Trim.
            if (conditionList.Count == 0)
            {
                return speakContent;
            }

            // Deserialized once and shared by every condition; nested objects stay Json.NET
            // objects, which GetKeyValue handles by re-reading their JSON text.
            Dictionary<string, object> dataParam = JsonConvert.DeserializeObject<Dictionary<string, object>>(data);
            foreach (ConditionInfo item in conditionList)
            {
                string value = item.Parse(dataParam);
                // string.Replace swaps every occurrence, so identical groups repeated in the
                // template are all filled on the first pass and later passes for the duplicates
                // find nothing.
                speakContent = speakContent.Replace(item.OriginText, value);
            }

            Logger.Info("FormatMyScript end: " + speakContent);
            return speakContent.Trim();
        }

        /// <summary>
        /// Convert speak content by data
        /// </summary>
        /// <param name="speakContent">string script code</param>
        /// <param name="data">dynamic</param>
        /// <returns></returns>
        public static object SpeakContentConvert(string speakContent, object data)
        {
            object[] args = new object[1] { data };
            lock (_lockCS)
            {
                if (_executeMethod != null)
                {
                    return _executeMethod.Invoke(_executeObject, args);
                }
                //Create class cho doan recogentex
                StringBuilder code = new StringBuilder(_converterFunctionHeader);
                // speakContent becomes the body of Execute(dynamic data), so every path must
                // return an object and it can read members of data dynamically.
                code.Append("namespace SpeakContentConvert{\n");
                code.Append("public class Convert{\n");
                code.Append("public object Execute(dynamic data) {\n");
                code.Append(speakContent);
                code.Append("\n}}}");

                CompilerResults compilerResult = _codeProvider.CompileAssemblyFromSource(_compilerParameters, code.ToString());
                if (compilerResult.Errors.Count > 0)
                {
                    string err = string.Empty;
                    for (int i = 0; i < compilerResult.Errors.Count; i++)
                    {
                        if (err.Length > 0)
                        {
                            err += "\n";
                        }
                        // All errors are joined with newlines into one exception; nothing is
                        // cached on failure, so the next call tries to compile again.
                        err += compilerResult.Errors[i].ErrorText + ", line " + (compilerResult.Errors[i].Line - 14).ToString();
                    }
                    throw new Exception(err);
                }

                // CreateInstance uses the fixed namespace and class name written into the
                // generated source above; both must stay in step.
                _executeObject = compilerResult.CompiledAssembly.CreateInstance("SpeakContentConvert.Convert");
                _executeMethod = _executeObject.GetType().GetMethod("Execute");
                return _executeMethod.Invoke(_executeObject, args);
            }
        }

        /// <summary>
        /// Compiles and runs a parameterless void snippet with the same header and settings;
        /// nothing is cached or locked, so each call builds a new in-memory assembly, and an
        /// exception thrown by the snippet comes out of Invoke wrapped in a
        /// TargetInvocationException.
        /// </summary>
        public static void ExecuteFormatString(string code)
        {
            StringBuilder codeSb = new StringBuilder(_converterFunctionHeader);
            codeSb.Append("namespace ExecuteFormatString{\n");
            codeSb.Append("public class ExecuteFormatStringCls{\n");
            codeSb.Append("public void Execute() {\n");
            codeSb.Append(code);
            codeSb.Append("\n}}}");

            CompilerResults compilerResult = _codeProvider.CompileAssemblyFromSource(_compilerParameters, codeSb.ToString());
            if (compilerResult.Errors.Count > 0)
            {
                string err = string.Empty;
                for (int i = 0; i < compilerResult.Errors.Count; i++)
                {
                    if (err.Length > 0)
                    {
                        err += "\n";
                    }
                    err += compilerResult.Errors[i].ErrorText + ", line " + (compilerResult.Errors[i].Line - 14).ToString();
                }
                throw new Exception(err);
            }

            object executeObject = compilerResult.CompiledAssembly.CreateInstance("ExecuteFormatString.ExecuteFormatStringCls");
            MethodInfo executeMethod = executeObject.GetType().GetMethod("Execute");
            executeMethod.Invoke(executeObject, new object[0]);
        }


        /// <summary>
        /// One brace group of a template: Condition is its inner text, OriginText the exact text to
        /// replace, and ConditionList its nested groups, null when there are none.
        /// </summary>
        class ConditionInfo
        {
            public string Condition { get; set; }
            /// <summary>
            /// {Condition}
            /// </summary>
            public string OriginText { get; set; }
            public List<ConditionInfo> ConditionList { get; set; }

            public string Parse(Dictionary<string, object> data)
            {
                return Parse(data, this);
            }

            /// <summary>
            /// Resolves children before itself, writing each child's value into Condition in place
            /// of the child's OriginText, so the ternary below sees plain text. This changes
            /// Condition, so a second Parse on the same instance works on the substituted text.
            /// </summary>
            private string Parse(Dictionary<string, object> data, ConditionInfo parent)
            {
                //{data.InOut === 'In' ? 'vào' : 'ra'}
                //{data.CreateDate} {data.InOut === 'In' ? 'vào' : 'ra'} bãi {data.GateName === "In" ? "Cổng A" : "Cổng B"} {data.WardName ? data.WardName : ""}

                //Convert recursion
                if (parent.ConditionList != null && parent.ConditionList.Count > 0)
                {
                    foreach (ConditionInfo child in parent.ConditionList)
                    {
                        var value = child.Parse(data, child);
                        //Replace original text by value 
                        parent.Condition = parent.Condition.Replace(child.OriginText, value);
                    }
                }

                // Only the first '?' and the first ':' after it split the text, so a ':' inside
                // the true branch ends that branch there; text lacking either mark is treated as a
                // plain key lookup.
                int firstMark = parent.Condition.IndexOf('?');
                //Ignore if not found '?'
                if (firstMark == -1)
                {
                    return GetKeyValue(data, parent.Condition);
                }

                int secondMark = parent.Condition.IndexOf(':', firstMark + 1);
                //Ignore if not found ':'
                if (secondMark == -1)
                {
                    return GetKeyValue(data, parent.Condition);
                }

                //Get value between symbol ? and :
                string trueValue = parent.Condition.Substring(firstMark + 1, secondMark - firstMark - 1);
                //Get value behind symbol :
                string falseValue = parent.Condition.Substring(secondMark + 1);
                //Init default return value
                string returnValue = string.Empty;

                //Get condition
                string condition = parent.Condition.Substring(0, firstMark).Trim();
                // Example: for "data.TimeInOut === 'In' ? 'vào' : 'ra'" the condition is
                // "data.TimeInOut === 'In'"; the text after "==" is "= 'In'", which
                // TrimStart('='), Trim and quote trimming turn into "In", and "data.TimeInOut" is
                // looked up in the data.
                int conditionMark = condition.IndexOf("==");
                // "!==" is left to the "!=" branch below.
                if (conditionMark != -1 && !condition.Contains("!=="))
                {
                    string key = condition.Substring(0, conditionMark).Trim();
                    // Also read in the JavaScript form: === 'In'
                    string value = condition.Substring(conditionMark + 2).TrimStart('=').Trim().Trim('\'', '"');
                    string keyValue = GetKeyValue(data, key);
                    // null, true and false are matched case-insensitively as keywords: null means
                    // a blank value, true accepts "true" or "1", and false also accepts "0" or
                    // empty; any other value is compared with the trimmed lookup as exact,
                    // case-sensitive text.
                    if (value.ToLower() == "null")
                    {
                        returnValue = keyValue.Trim().Length == 0 ? trueValue : falseValue;
                    }
                    else if (value.ToLower() == "true")
                    {
                        returnValue = keyValue.Trim().ToLower() == "true" || keyValue.Trim() == "1" ? trueValue : falseValue;
                    }
                    else if (value.ToLower() == "false")
                    {
                        returnValue = keyValue.Trim().ToLower() == "false" || keyValue.Trim() == "0" || keyValue.Length == 0 ? trueValue : falseValue;
                    }
                    else
                    {
                        returnValue = value == keyValue.Trim() ? trueValue : falseValue;
                    }
                }
                else if ((conditionMark = condition.IndexOf("!=")) != -1)
                {
                    string key = condition.Substring(0, conditionMark).Trim();
                    // Also read in the JavaScript form: !== 'In'
                    string value = condition.Substring(conditionMark + 2).TrimStart('=').Trim().Trim('\'', '"');
                    string keyValue = GetKeyValue(data, key);
                    if (value.ToLower() == "null")
                    {
                        returnValue = keyValue.Trim().Length > 0 ? trueValue : falseValue;
                    }
                    else if (value.ToLower() == "true")
                    {
                        returnValue = keyValue.Trim().ToLower() == "true" || keyValue.Trim() == "1" ? falseValue : trueValue;
                    }
                    else if (value.ToLower() == "false")
                    {
                        returnValue = keyValue.Trim().ToLower() == "false" || keyValue.Trim() == "0" || keyValue.Length == 0 ? falseValue : trueValue;
                    }
                    else
                    {
                        returnValue = value == keyValue.Trim() ? falseValue : trueValue;
                    }
                }
                else
                {
                    // With no comparison operator the condition is a truthiness test: any
                    // non-blank value other than "false" in any case picks the true branch, so "0"
                    // counts as true here.
                    string keyValue = GetKeyValue(data, condition);
                    returnValue = keyValue.Trim().Length > 0 && keyValue.Trim().ToLower() != "false" ? trueValue : falseValue;
                }

                // A branch written as null, in any case, speaks nothing.
                if (returnValue.ToLower().Trim() == "null")
                {
                    return string.Empty;
                }
                // Quotes around a branch's text are not spoken.
                return returnValue.Trim().Trim('\'', '"');
            }

            /// <summary>
            /// Walks a dotted path such as data.Ward.Name: the data prefix and any segment ending
            /// in ']' are skipped, a missing key or null value becomes empty text, and a segment
            /// applied to a value that is neither a dictionary nor JSON-object text leaves that
            /// value unchanged.
            /// </summary>
            private string GetKeyValue(Dictionary<string, object> data, string key)
            {
                //Get key value
                //Key value may contains dot
                object returnValue = data;
                string[] keyItemList = key.Trim().Split('.');
                foreach (string keyItem in keyItemList)
                {
                    if (keyItem == "data")
                    {
                        continue;
                    }
                    if (keyItem.Trim().EndsWith("]"))
                    {
                        continue;
                    }
                    if (returnValue is Dictionary<string, object>)
                    {
                        Dictionary<string, object> dataObj = returnValue as Dictionary<string, object>;
                        if (dataObj.ContainsKey(keyItem))
                        {
                            returnValue = dataObj[keyItem] ?? string.Empty;
                        }
                        else
                        {
                            returnValue = string.Empty;
                        }
                    }
                    else if (returnValue.ToString().Trim().StartsWith("{"))
                    {
                        returnValue = JsonConvert.DeserializeObject<Dictionary<string, object>>(returnValue.ToString().Trim());
                        Dictionary<string, object> dataObj = returnValue as Dictionary<string, object>;
                        if (dataObj.ContainsKey(keyItem))
                        {
                            returnValue = dataObj[keyItem] ?? string.Empty;
                        }
                        else
                        {
                            returnValue = string.Empty;
                        }
                    }
                }
                // The result is always the trimmed string form, so values compare as text; a
                // Json.NET boolean true gives "True", which the true/false checks lower-case
                // before comparing.
                return returnValue.ToString().Trim();
            }
        }

    }

}
