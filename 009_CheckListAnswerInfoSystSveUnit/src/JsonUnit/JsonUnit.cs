/*
 * Reads JSON text into IJsonObject, IJsonArray and IJsonValue trees with a hand-written recursive
 * descent over one string. All parse methods share the 1-based cursor FPos, so every character
 * access subtracts one, and each method leaves FPos where its caller should continue. Parse is the
 * entry point: it builds a parser, runs DoParse from the opening brace, and on any exception sends
 * the input to analytics and rethrows. Objects hold named values, while array elements are unnamed
 * values or objects.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using CyveviaAnalyticsUnit;
using AuditBasicUnit;

namespace JsonUnit
{
    /// <summary>
    /// States of DoParseValue: rsName reads the key, rsNone waits for the colon, rsValue waits for
    /// or collects an unquoted value, and rsValueStr collects a quoted value.
    /// </summary>
    internal enum TReadState
    {
        rsNone = 0,
        rsName = 1,
        rsValue = 2,
        rsValueStr = 3
    }

    /// <summary>
    /// Lets the parser get the concrete object behind an interface so it can set internal fields;
    /// the casts that use it assume the concrete parser classes.
    /// </summary>
    internal interface IJsonObj
    {
        object GetInstance();
    }
    /// <summary>
    /// Holds one member: FValue for scalars, or FArray or FObject for nested values; FName stays
    /// empty for array elements.
    /// </summary>
    internal class TJsonValue : IJsonValue, IJsonObj
    {
        internal string FName;

        internal string FValue;

        internal IJsonArray FArray;

        internal IJsonObject FObject;

        public string GetName()
        {
            return FName;
        }
        public string GetValue()
        {
            return FValue;
        }
        public IJsonArray GetValueArray()
        {
            return FArray;
        }
        public IJsonObject GetValueObject()
        {
            return FObject;
        }
        public object GetInstance() => this;

        public string ToString()
        {
            string vResult = "\"" + FName + "\":\"";
            if (FArray != null)
                vResult += FArray.ToString();
            else if (FObject != null)
                vResult += FObject.ToString();
            else
                vResult = vResult + FValue + "\"";
            return vResult;
        }
    }

    [Borland.Delphi.TUnitName("JsonUnit")]
    public class TJsonParser
    {
        internal string FStr;

        internal int FLen;

        internal int FPos;

        /// <summary>
        /// Stops on the next ',', '}' or ']' without consuming it, or at FLen + 1 when none
        /// remains, so the caller sees the separator.
        /// </summary>
        internal void DoParseToEnd()
        {
            while ((FPos <= FLen) && (FStr[FPos-1] != ',') && (FStr[FPos-1] != '}') && (FStr[FPos-1] != ']'))
                FPos++;
        }

        /// <summary>
        /// Expects FPos on the opening quote of a key. Example: for "a":"x", it reads a as the
        /// name, switches state on ':' and on the next quote, collects x, and DoParseToEnd leaves
        /// FPos on the comma. For "n": 12} the unquoted text " 12" is collected and trimmed to "12"
        /// at '}', and FPos stays on '}' for the enclosing object.
        /// </summary>
        internal IJsonValue DoParseValue()
        {
            IJsonValue result = new TJsonValue();
            IJsonValue vResult = result;
            string vName = "";
            TReadState vState;
            vState = TReadState.rsName;
            FPos++;
            while (FPos <= FLen)
            {
                // A backslash before a quote, slash or backslash adds only the second character
                // and skips both; other escapes such as \n keep the backslash and the letter as
                // two characters.
                if (FStr[FPos-1] == '\\' && FPos + 1 <= FLen)
                {
                    if (FStr[FPos + 1-1] == '\"' || FStr[FPos + 1-1] == '/' ||
                        FStr[FPos + 1-1] == '\\')
                    {
                        FPos++;
                        vName += FStr[FPos-1];
                        FPos++;
                        continue;
                    }
                }
                if (FStr[FPos-1] == '\"')
                {
                    FPos++;
                    if (vState == TReadState.rsName)
                    {
                        ((TJsonValue)((IJsonObj)result).GetInstance()).FName = vName;
                        vName = "";
                        vState = TReadState.rsNone;
                    }
                    else if (vState == TReadState.rsValueStr)
                    {
                        ((TJsonValue)((IJsonObj)result).GetInstance()).FValue = vName;
                        DoParseToEnd();
                        break;
                    }
                    else if (vState == TReadState.rsValue)
                    {
                        vState = TReadState.rsValueStr;
                        // Clears any spaces that rsValue collected between the colon and the
                        // opening quote.
                        vName = "";
                    }
                }
                else if ((FStr[FPos-1] == ':') && (vState == TReadState.rsNone))
                {
                    vState = TReadState.rsValue;
                    vName = "";
                    FPos++;
                }
                else if ((vState == TReadState.rsValue) && (FStr[FPos-1] == '['))
                {
                    ((TJsonValue)((IJsonObj)result).GetInstance()).FArray = DoParseArray();
                    break;
                }
                else if ((vState == TReadState.rsValue) && (FStr[FPos-1] == '{'))
                {
                    ((TJsonValue)((IJsonObj)result).GetInstance()).FObject = DoParseObject();
                    break;
                }
                else if (vState == TReadState.rsValue)
                {
                    // The terminator is not consumed, so the caller's loop handles it.
                    if (FStr[FPos-1] == ',' || FStr[FPos-1] == '}' || FStr[FPos-1] == ']')
                    {
                        ((TJsonValue)((IJsonObj)result).GetInstance()).FValue = SysUtils.Trim(vName);
                        break;
                    }
                    vName += FStr[FPos-1];
                    FPos++;
                }
                else
                {
                    vName += FStr[FPos-1];
                    FPos++;
                }
            }
            return vResult;
        }

        /// <summary>
        /// Expects FPos on '[' and consumes the matching ']'. Quoted, nested-array and unquoted
        /// elements all go through ParseValue into DoParseElement, while '{' adds an object.
        /// </summary>
        internal IJsonArray DoParseArray()
        {
            IJsonArray result = new TJsonArray();
            FPos++;
            while (FPos <= FLen)
            {
                if (FStr[FPos-1] == '\"')
                {
                    ParseValue(result);
                }
                else if (FStr[FPos-1] == '{')
                {
                    ParseObject(result);
                }
                else if (FStr[FPos-1] == ']')
                {
                    FPos++;
                    break;
                }
                else if (FStr[FPos-1] == ',' || FStr[FPos-1] == '}' || char.IsWhiteSpace(FStr[FPos-1]))
                    FPos++;
                else
                    ParseValue(result);
            }
            return result;
        }

        /// <summary>
        /// Expects FPos on '{'. Every quoted key starts a member, any other character is skipped,
        /// and the closing brace is consumed.
        /// </summary>
        internal IJsonObject DoParseObject()
        {
            IJsonObject result = new TJsonObject();
            FPos++;
            while (FPos <= FLen)
            {
                if (FStr[FPos-1] == '\"')
                    ParseValue(result);
                else if (FStr[FPos-1] == '}')
                {
                    FPos++;
                    break;
                }
                else
                    FPos++;
            }
            return result;
        }

        /// <summary>
        /// The static type of the owner picks this overload or the array overload.
        /// </summary>
        internal void ParseValue(IJsonObject aOwner)
        {
            IJsonValue vValue = DoParseValue();
            ((TJsonObject)((IJsonObj)aOwner).GetInstance()).FList.Add(vValue);
        }

        /// <summary>
        /// Parses an unnamed array element starting at FPos: a quoted string, a nested array or
        /// an unquoted value ending at the next separator.
        /// </summary>
        private IJsonValue DoParseElement()
        {
            TJsonValue vValue = new TJsonValue();
            if (FStr[FPos-1] == '[')
                vValue.FArray = DoParseArray();
            else if (FStr[FPos-1] == '\"')
            {
                // Skips the opening quote; the loop stops on the closing quote, which the step
                // after the loop skips.
                FPos++;
                string vStr = "";
                while (FPos <= FLen && FStr[FPos-1] != '\"')
                {
                    if (FStr[FPos-1] == '\\' && FPos + 1 <= FLen && (FStr[FPos + 1-1] == '\"' ||
                        FStr[FPos + 1-1] == '/' || FStr[FPos + 1-1] == '\\'))
                        FPos++;
                    vStr += FStr[FPos-1];
                    FPos++;
                }
                FPos++;
                vValue.FValue = vStr;
            }
            else
            {
                int vStart = FPos;
                DoParseToEnd();
                // vStart is 1-based, hence vStart - 1, and the length excludes the separator.
                // Example: in [ 12, 3] the element starts at FPos 3, DoParseToEnd stops at the
                // comma with FPos 5, and Substring(2, 2) gives "12".
                vValue.FValue = SysUtils.Trim(FStr.Substring(vStart - 1, FPos - vStart));
            }
            return vValue;
        }

        internal void ParseValue(IJsonArray aOwner)
        {
            IJsonValue vValue = DoParseElement();
            ((TJsonArray)((IJsonObj)aOwner).GetInstance()).FList.Add(vValue);
        }

        internal void ParseObject(IJsonArray aOwner)
        {
            IJsonObject vObject = DoParseObject();
            ((TJsonArray)((IJsonObj)aOwner).GetInstance()).FList.Add(vObject);
        }

        /// <summary>
        /// Input shorter than two characters or not starting with '{' yields an empty object, and
        /// the FLen check keeps a null or empty string from being indexed. The closing brace is not
        /// consumed, and anything after it is ignored.
        /// </summary>
        internal IJsonObject DoParse()
        {
            IJsonObject result = new TJsonObject();
            if (FLen >= 2 && FStr[FPos-1] == '{')
            {
                FPos++;
                while (FPos <= FLen)
                {
                    if (FStr[FPos-1] == '\"')
                        ParseValue(result);
                    else if (FStr[FPos-1] == '}')
                        break;
                    else
                        FPos++;
                }
            }
            return result;
        }

        public TJsonParser(string aStr)
        {
            FStr = aStr;
            FLen = ((aStr?.Length ?? 0));
            // The cursor is 1-based, so position 1 is the first character.
            FPos = 1;
        }
        public static IJsonObject Parse(string aStr)
        {
            TJsonParser vParser = new TJsonParser(aStr);
            try
            {
                return vParser.DoParse();
            }
            catch (Exception)
            {
                // The whole input is sent with a new GUID, and then the exception propagates
                // unchanged.
                TCyveviaAnalytics.SendLongStringEvent("TJsonParser.Parse_Error", "TJsonParser.Parse_ErrorNext", TAuditBasic.CreateGUID(false), aStr);
                throw;
            }
            finally
            {
                vParser.Free();
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
