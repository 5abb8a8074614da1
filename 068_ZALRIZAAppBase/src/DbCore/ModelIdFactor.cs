/*
 * Produces IDs for new records held in the shared DbCache. For each listed model type NewID picks
 * a fixed three-letter prefix beginning with U and gathers that type's existing non-empty values
 * starting with U: cache keys, or FoundationCode or Code for the foundation types. It then appends
 * the result of NumberCode(1000) on those values to the prefix, and any other type gets
 * GenerateCode.GuidMumber. HeapUpID, also reached through TryNewID, either generates a fresh ID
 * the same way or re-numbers a given one while keeping its leading non-digit text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Common.DB.FoundCustom;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Model;

namespace ZALRIZA.AppBase.DbCore
{
    /// <summary>
    /// 20180410 专门生产模型因子
    /// </summary>
   public class ModelIdFactor
    {
        private static DbCache dbCache
        {
            get
            {
                return DbCache.Instance;
            }
        }

        public static string NewID(System.Type modelType)
        {
            string Code = "";
            System.Collections.Generic.IEnumerable<string> ids = null;
            // Shared filter for types whose IDs are the cache keys themselves: keeps only keys
            // that are non-empty and start with U.
            Func<Type,IEnumerable<string>> action = t =>   dbCache.ItemKeys(t).Where(m => !string.IsNullOrEmpty(m) && m.Substring(0,1) =="U").Select(m => m);
            if (modelType == (typeof(RcjManual)))
            {
                Code = "URG";
                ids = action(modelType);
            }
            else if (modelType == (typeof(RcjMaterial)))
            {
                Code = "UCL";
                ids = action(modelType);
            }
            else if (modelType == (typeof(RcjMachine)))
            {
                Code = "UJX";
                ids = action(modelType);
            }
            else if (modelType == (typeof(ProjAssort)))
            {
                Code = "UPH";
                ids = action(modelType);
            }
            else if (modelType == (typeof(SemiUnivalent)))
            {
                Code = "UBY";
                ids = action(modelType);
            }
            else if (modelType == (typeof(SemFound)))
            {
                // SemFound and InvFound share the prefix UFD, but each draws existing numbers only
                // from its own type's FoundationCode values.
                Code = "UFD";
                ids = dbCache.Items<SemFound>().Select(m => m.FoundationCode).Where(m => !string.IsNullOrEmpty(m)&& m.Substring(0, 1) == "U").Select(m => m);
            }
            else if (modelType == (typeof(InvFound)))
            {
                Code = "UFD";
                ids = dbCache.Items<InvFound>().Select(m => m.FoundationCode).Where(m =>!string.IsNullOrEmpty(m) && m.Substring(0, 1) == "U").Select(m => m);
            }
            else if (modelType == (typeof(RcjDayWork)))
            {
                Code = "UDY";
                ids = action(modelType);
            }
            else if (modelType == (typeof(RcjBasePrice)))
            {
                Code = "UXQ";
                ids = action(modelType);
            }
            //基础定额管理add
            else if (modelType == (typeof(FCFoundation)))
            {
                Code = "UDE";
                ids = dbCache.Items<FCFoundation>().Select(m => m.Code).Where(m => !string.IsNullOrEmpty(m) && m.Substring(0, 1) == "U").Select(m => m);
            }

            // Unlisted types leave Code empty and ids null, so they return here before ids is
            // used.
            if (string.IsNullOrEmpty(Code))
            {
                return GenerateCode.GuidMumber;
            }
            return Code + ids.NumberCode(1000);
        }


        public static bool TryNewID<T>(ref string newId)
        {
            return HeapUpID(typeof(T),ref newId);
        }


        public static bool HeapUpID(Type modelType, ref string newId)
        {
            
            if (string.IsNullOrEmpty(newId))
            {
                newId = ModelIdFactor.NewID(modelType);
            }
            else
            {
                // The pattern matches at the start of the string, so t is the leading run of
                // non-digits: for "ABC12" it is "ABC", for "12AB" it is empty.
                string reg = @"[^\d]*";
                string t = System.Text.RegularExpressions.Regex.Match(newId, reg).Value;
                newId = t + newId.NumberCode(1000);
            }
            // False only when the resulting ID is empty.
            return !string.IsNullOrEmpty(newId);
        }
    }
}
